/*
 * Tests the Globals odds engine: pocket ranking through EvalPocket and its group out-parameter,
 * exact odds on flop, turn and river as Players changes, and the better_hands list that the
 * evaluations fill. Each test builds its own Globals, but within a test the calls share state:
 * Players must be set before an evaluation, and Nuts and better_hands are read after the call that
 * sets them, so the order of calls matters.
 */
using System.Linq;
using Xunit;
using static Holdem.Winner.Shared.Tests.Helpers;

namespace Holdem.Winner.Shared.Tests
{
    /// <summary>Pocket ranking and the exact odds against every opponent holding.</summary>
    public class OddsTests
    {
        [Fact]
        public void EvalPocketRanksSuitedAceKingFourthInGroupOne()
        {
            short group = 0;
            // EvalPocket returns the rank and writes the group through ref; the tests below show
            // rank 1 is a pair of aces and 169 is seven-deuce offsuit, so lower is stronger.
            short rank = new Globals().EvalPocket(new Card("Ah"), new Card("Kh"), ref group);
            Assert.Equal(4, rank);
            Assert.Equal(1, group);
        }

        [Fact]
        public void PocketsRankByOrderSuitAndPair()
        {
            var glob = new Globals();
            short group = 0;
            // Offsuit ace-king ranks 11 in group 2, seven places below the suited 4. The same
            // group variable is reused, and each call overwrites it.
            Assert.Equal(11, glob.EvalPocket(new Card("Kd"), new Card("Ah"), ref group));
            Assert.Equal(2, group);
            Assert.Equal(1, glob.EvalPocket(new Card("As"), new Card("Ah"), ref group));
            Assert.Equal(169, glob.EvalPocket(new Card("2c"), new Card("7d"), ref group));
            Assert.Equal(9, group);
            Assert.Equal(1f, glob.TableLimit());

            var deck = new Deck();
            // Each pass resets the deck and asks for a pocket with a limit of 20, then checks that
            // the pocket's rank lies between 1 and 20.
            for (int i = 0; i < 20; i++)
            {
                deck.Reset();
                Card[] pocket = glob.GetPlayablePocket(deck, 20);
                Assert.InRange(glob.EvalPocket(pocket[0], pocket[1], ref group), 1, 20);
            }
        }

        [Fact]
        public void ExactOddsFallWithEachOpponentAndNameTheNuts()
        {
            var glob = new Globals();
            Card[] c = Cards("Qh 7d 2c 5s 9d Ah Kh");
            // Players is read by EvalFlop, so it is set before each call.
            glob.Players = 2;
            float two = glob.EvalFlop(c[0], c[1], c[2], c[5], c[6], 90);
            Assert.False(glob.Nuts);
            glob.Players = 3;
            float three = glob.EvalFlop(c[0], c[1], c[2], c[5], c[6], 90);
            // A third player must lower the figure by at least 0.01 while keeping it above 0.01.
            Assert.InRange(three, 0.01f, two - 0.01f);
            float turn = glob.EvalTurn(c[0], c[1], c[2], c[3], c[5], c[6], 90);
            Assert.InRange(turn, 0.01f, three);

            Hand hand = null;
            Card[] r = Cards("Qh Jh Th 2c 3d Ah Kh");
            // Ah Kh with Qh Jh Th on the board is a royal flush: the recount gives 1, Nuts is set,
            // and no holding is listed as better.
            Assert.Equal(1f, glob.EvalRiver(r[0], r[1], r[2], r[3], r[4], r[5], r[6], ref hand, true, 90));
            Assert.True(glob.Nuts);
            Assert.Empty(glob.better_hands.Process());
            // Without the recount only the heads-up figure is worked out.
            Assert.Equal(0f, glob.EvalRiver(r[0], r[1], r[2], r[3], r[4], r[5], r[6], ref hand, false, 90));

            // The plain evaluation counts every holding, ranked or not.
            float beat = 0, lose = 0;
            glob.EvalTwoCards(c[0], c[1], c[2], c[3], c[4], c[5], c[6], ref beat, ref lose);
            // 52 cards less the 7 known leaves 45, and 45 × 44 / 2 = 990 two-card holdings, each
            // counted as a beat or a loss.
            Assert.Equal(990, beat + lose);
            Assert.True(lose > 0);
        }

        [Fact]
        public void BetterHandsListPairsAndSingleHoldings()
        {
            var glob = new Globals();
            // The board is Kh Kd 7c 7s 2h and the hole is Ah Qd. A pair count is 3 where one card
            // of that rank is already seen (Ah, Qd, 2h) and 6 otherwise.
            Card[] c = Cards("Kh Kd 7c 7s 2h Ah Qd");
            float beat = 0, lose = 0;
            glob.EvalTwoCards(c[0], c[1], c[2], c[3], c[4], c[5], c[6], ref beat, ref lose);
            // Pairs of a rank come as one "All" line with their count (88 beats the sevens on two
            // pairs), ahead of the ranks that any holding card beats the hand with.
            Assert.Equal(new[] { "All AA(3)", "All QQ(3)", "All JJ(6)", "All TT(6)", "All 99(6)", "All 88(6)", "All 22(3)",
                "Any One 7 (88)", "Any One K (88)" }, glob.better_hands.Process().Cast<string>());
        }
    }
}
