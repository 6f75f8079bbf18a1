/*
 * Tests how Card parses, prints, compares and numbers cards, how the Deck deals and takes cards
 * back, and that every card picture loads in both schemes. Card numbers run from 2s at 0 to Ah at
 * 51, and 52 gives the shared NoCard. Under ==, two cards of the same rank are equal, while Equals
 * tells Ah from As.
 */
using System.Collections;
using System.Linq;
using Xunit;

namespace Holdem.Winner.Shared.Tests
{
    /// <summary>Cards, the deck and dealing.</summary>
    public class CardTests
    {
        [Fact]
        public void CardsReadPrintAndCompare()
        {
            var ah = new Card("Ah");
            Assert.Equal(Values.Ace, ah.Value);
            Assert.Equal(Suits.Heart, ah.Suit);
            // The text Ah, number 51 and value 12 with suit 3 all make the same card, so Distinct
            // leaves one.
            Assert.Single(new[] { ah, Card.FromNumber(51), new Card(12, 3) }.Distinct());
            // 10h is not valid text, so it makes a card equal to NoCard, which prints as NA.
            Assert.Single(new[] { new Card("10h"), Card.NoCard }.Distinct());
            Assert.Equal("Ah", ah.ToString());
            Assert.Equal("A", ah.AsNum());
            Assert.Equal("Ace", ah.AsDesc());
            Assert.Equal(Values.Nine, new Card("9c").Value);
            Assert.Equal("Td", new Card(8, 2).AsString());
            Assert.Equal("NA", new Card("10h").ToString());
            // An unknown suit letter, including a capital one, gives NoSuit, which prints as a
            // question mark.
            Assert.Equal(Suits.NoSuit, new Card("Ax").Suit);
            Assert.Equal("A?", new Card("AH").ToString());

            Assert.True(ah.Identical(Card.FromNumber(51)));
            Assert.Equal("2s", Card.FromNumber(0).ToString());
            // FromNumber(52) hands back the NoCard instance itself.
            Assert.Same(Card.NoCard, Card.FromNumber(52));

            var aS = new Card(Values.Ace, Suits.Spade);
            Assert.True(ah == aS);
            Assert.False(ah.Equals(aS));
            // Although == holds, Ah still sorts above As, so ordering looks at more than the rank.
            Assert.True(ah > aS);
            Assert.True(new Card("Kd") < aS);
            Assert.True(new Card("Kh").Consecutive(new Card("Qs")));
            // The ace does not wrap round to the two.
            Assert.False(ah.Consecutive(new Card("2s")));
        }

        [Fact]
        public void DeckDealsEachOfItsCardsOnce()
        {
            var deck = new Deck();
            for (int i = 0; i < 52; i++)
                Assert.True(deck.Cards[i].Identical(Card.FromNumber(i)));

            // PlayerInfo takes its two hole cards from the deck it is given.
            var player = new PlayerInfo("p", 1, 3, deck);
            Assert.False(player.Hole[0].Identical(player.Hole[1]));
            var dealt = Enumerable.Range(0, 50).Select(i => deck.GetACard()).Concat(player.Hole).ToList();
            // The 50 cards left plus the 2 hole cards give 52 distinct keys, so no card was dealt
            // twice.
            Assert.Equal(52, dealt.Select(c => c.Key).Distinct().Count());

            // A card put back is dealt again; Reset frees them all.
            deck.Remove(player.Hole[0]);
            Assert.True(deck.GetACard().Identical(player.Hole[0]));
            deck.Reset();
            // After Reset, all cards but dealt[0] are marked as used, so the next card dealt must
            // be dealt[0].
            deck.AddUsed(new ArrayList(dealt.Skip(1).ToList()));
            Assert.True(deck.GetACard().Identical(dealt[0]));
        }

        [Fact]
        public void PicturesLoadForEveryCardAndColourScheme()
        {
            // NoCard is included, and every picture is 57 by 77 in both schemes.
            foreach (Card c in new Deck().Cards.Concat(new[] { Card.NoCard }))
            {
                Assert.Equal(new System.Drawing.Size(57, 77), c.Picture(false).Size);
                Assert.Equal(new System.Drawing.Size(57, 77), c.Picture(true).Size);
            }
        }
    }
}
