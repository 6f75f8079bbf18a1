using Holdem.Winner.Shared;
using Xunit;

namespace Holdem.Winner.Shared.Tests
{
    public class PocketTests
    {
        [Fact]
        public void EvalPocketRanksSuitedAceKingFourthInGroupOne()
        {
            short group = 0;
            short rank = new Globals().EvalPocket(new Card("Ah"), new Card("Kh"), ref group);
            Assert.Equal(4, rank);
            Assert.Equal(1, group);
        }
    }
}
