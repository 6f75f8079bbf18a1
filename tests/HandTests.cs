/*
 * Tests Hand scoring, descriptions and comparison on five fixed cards, and the search for the best
 * five cards among six or seven. Value puts each category in its own band of 4096: dividing by
 * 4096 gives 1 for high card up to 9 for straight flush, and ValueQ must give the same score.
 * Globals and ExtendedHand each find the best five. The last test also checks that the best-of-six
 * hand passed to BestOfSevenLocked still describes three aces afterward.
 */
using System.Linq;
using Xunit;
using static Holdem.Winner.Shared.Tests.Helpers;

namespace Holdem.Winner.Shared.Tests
{
    /// <summary>Hand scores, descriptions and the best five of six or seven cards.</summary>
    public class HandTests
    {
        static Hand Of(string cards)
        {
            Card[] c = Cards(cards);
            return new Hand(c[0], c[1], c[2], c[3], c[4]);
        }

        [Fact]
        public void EachCategoryScoresInItsBandWithItsDescription()
        {
            var hands = new[]
            {
                ("9h Kd 7c 4s 2h", 1, "High Card King"),
                ("9h 9d 7c 4s 2h", 2, "One Pair of Nines"),
                ("9h 9d 4c 4s 2h", 3, "Two Pairs, Nines and Fours"),
                ("9h 9d 9c 4s 2h", 4, "Three of a Kind, Nines"),
                ("Ah 2d 3c 4s 5h", 5, "Straight on Five"),
                ("Th 9d 8c 7s 6h", 5, "Straight on Ten"),
                ("Kh 9h 7h 4h 2h", 6, "Flush, high card King"),
                ("9h 9d 9c 4s 4h", 7, "Full House,Nine over Four"),
                ("9h 9d 9c 9s 4h", 8, "Four of a Kind, Nines"),
                ("9h 8h 7h 6h 5h", 9, "Straight Flush on Nine"),
            };
            foreach (var (cards, band, description) in hands)
            {
                Hand hand = Of(cards);
                // One pair falls in band 2, so its Value lies between 8192 and 12287.
                Assert.Equal(band, (int)(hand.Value() / 4096));
                Assert.Equal(hand.Value(), hand.ValueQ());
                Assert.Equal(description, hand.Description);
            }
        }

        [Fact]
        public void HandsCompareByCategoryThenByRankAndKickers()
        {
            Assert.True(Of("2h 2d 7c 4s 3h") > Of("Ah Kd Qc Js 9h"));
            // In a wheel the ace counts low, so it loses to a six-high straight.
            Assert.True(Of("Ah 2d 3c 4s 5h") < Of("6h 2d 3c 4s 5h"));
            Assert.True(Of("Ah Ad Kc 4s 3h") > Of("Ah Ad Qc Js 9h"));
            Assert.True(Of("Ah Ad Kc 4s 3h") == Of("As Ac Kd 4h 3c"));
            // Compare gives 1 when the first hand wins: on equal nines, fours beat threes whatever
            // the kicker.
            Assert.Equal(1, Of("9h 9d 4c 4s 3h").Compare(Of("9h 9d 3c 3s Ah")));
            // A full house is judged by its three of a kind first, so threes over twos beat twos
            // over aces.
            Assert.Equal(1, Of("3h 3d 3c 2s 2h").Compare(Of("2h 2d 2c As Ah")));
            Assert.Equal(0, Of("Kh Qd Jc 9s 2h").Compare(Of("Ks Qc Jd 9h 2c")));
            // The text is read as value and suit pairs, the same numbers Card(12, 3) uses for Ah.
            Assert.True(new Hand("12,3,11,3,10,3,9,3,8,3") == Of("Ah Kh Qh Jh Th"));

            var hand = new Hand();
            // Set refuses a duplicate card and returns false.
            Assert.False(hand.Set(new Card("Ah"), new Card("Ah"), new Card("Kc"), new Card("4s"), new Card("3h")));
            Assert.Equal(4, Of("Ts 9d 8c 7s 2h").FourConsecutive());
            Assert.Equal(-1, Of("Ts 9d 7c 6s 2h").FourConsecutive());
        }

        [Fact]
        public void BestFiveAreFoundAmongSixAndSevenCards()
        {
            Card[] c = Cards("2h 9d 5h Jh Kh 9s Qh");
            Assert.Equal("Flush, high card King", Globals.BestOfSeven(c[0], c[1], c[2], c[3], c[4], c[5], c[6]).Description);
            Assert.Equal("Flush, high card King", ExtendedHand.BestOfSeven(c).Description);
            // Leaving out c[3], the Jh, only four hearts remain, so the best hand is the pair of
            // nines.
            Assert.Equal("One Pair of Nines", Globals.BestOfSix(c[0], c[1], c[2], c[4], c[5], c[6]).Description);
            Assert.Equal("Straight on Five", ExtendedHand.BestOfSeven(Cards("Ah Kd 2c 3s Jh 4d 5c")).Description);

            bool found = false;
            Card[] sorted = Cards("Ah Kd Qc Js Th 5d 2c");
            // The cards go in sorted from high to low. found reports whether a straight was there,
            // as the missing run below shows.
            Assert.Equal("Straight on Ace", ExtendedHand.Straight(sorted, new bool[7], 0, ref found).Description);
            Assert.True(found);
            Assert.Equal("Straight on Five", ExtendedHand.Straight(Cards("Ah 9d 8c 5s 4h 3d 2c"), new bool[7], 0, ref found).Description);
            ExtendedHand.Straight(Cards("Ah Kd Qc 9s 7h 5d 2c"), new bool[7], 0, ref found);
            Assert.False(found);
            // The indices pick Kh Kd 5c 5s 4c out of the seven cards.
            Assert.Equal("Two Pairs, Kings and Fives", ExtendedHand.CreateWith(Cards("Kh Kd 5c 5s 2h 3d 4c"), 0, 1, 2, 3, 6).Description);
        }

        [Fact]
        public void BestOfSevenLockedKeepsTheBestSubsetWithTheSeventhCard()
        {
            Card[] c = Cards("Ah Ad Ac 2s 7d 9c As");
            Hand bestSix = Globals.BestOfSix(c[0], c[1], c[2], c[3], c[4], c[5]);

            // Adding the seventh card, As, turns three aces into four.
            Hand best = new Globals().BestOfSevenLocked(c[0], c[1], c[2], c[3], c[4], c[5], c[6], bestSix);

            Assert.Equal("Four of a Kind, Aces", best.Description);
            Assert.Equal("Three of a Kind, Aces", bestSix.Description);
        }
    }
}
