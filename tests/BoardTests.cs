/*
 * Tests the Flop, Turn and River readers on fixed cards. It covers hands made from the pocket and
 * the board, board texture and its warnings, and the simulations that estimate the chance to win.
 * Each reader is built from one card string with the board first and the two hole cards last, so a
 * Flop takes five cards, a Turn six and a River seven. The simulation test runs one Flop with one
 * and then four as its first argument and compares the two results. It also casts a Turn to Flop
 * to reach RunSmartSimulation.
 */
using System.Collections;
using Xunit;
using static Holdem.Winner.Shared.Tests.Helpers;

namespace Holdem.Winner.Shared.Tests
{
    /// <summary>Made hands, board texture and simulations on the flop, turn and river.</summary>
    public class BoardTests
    {
        /// <summary>Board cards first, then the two hole cards.</summary>
        static Flop FlopOf(string cards)
        {
            Card[] c = Cards(cards);
            return new Flop(c[0], c[1], c[2], c[3], c[4]);
        }

        static Turn TurnOf(string cards)
        {
            Card[] c = Cards(cards);
            return new Turn(c[0], c[1], c[2], c[3], c[4], c[5]);
        }

        static River RiverOf(string cards)
        {
            Card[] c = Cards(cards);
            return new River(c[0], c[1], c[2], c[3], c[4], c[5], c[6]);
        }

        [Fact]
        public void FlopReadsMadeHandsFromThePocketAndTheBoard()
        {
            // TopPair returns the kicker beside the top pair. The Kd pairs the board's king, so
            // the 9c comes back as Nine.
            Assert.Equal(Values.Nine, FlopOf("Kh 7d 2c Kd 9c").TopPair());
            // The 7c pairs only the middle card, not the top one, so there is no top pair.
            Assert.Equal(Values.Nothing, FlopOf("Kh 7d 2c 7c 9c").TopPair());
            Assert.True(FlopOf("Jh 7d 2c Qd Qc").OverPair());
            Assert.Equal(2, FlopOf("Qh 7d 2c Ad Kc").Overcards());
            Assert.Equal(3, FlopOf("Qh 7h 2c Th 5h").MissingInFlush());
            // A pocket pair that matches a board card makes a set; with only one matching hole
            // card, as in the next line, it is trips.
            Assert.Equal(Values.Seven, FlopOf("Kh 7d 2c 7s 7c").Set());
            Assert.Equal(Values.Seven, FlopOf("7h 7d 2c 7s Ac").Trips());
            // A board pair with a hole card that matches neither of its cards is not trips.
            Assert.Equal(Values.Nothing, FlopOf("7h 7d 2c 2s Ac").Trips());
            Assert.True(FlopOf("Kh 7d 2c Ks 7c").TwoPairs());
            // The board's own pair plus one paired hole card does not count as two pairs here;
            // both hole cards must each pair the board.
            Assert.False(FlopOf("Kh 7d 7c Ks 2c").TwoPairs());
            Assert.True(FlopOf("Kh 7d 2c Ks 3c").AnyPair());
            // The only pair here sits on the board itself, so AnyPair is false.
            Assert.False(FlopOf("Kh Kd 2c As 3c").AnyPair());
            Assert.True(FlopOf("9h 8h 2h Ah 5h").Flush);
            Assert.True(FlopOf("9h 8d 7c 6s 5h").Straight);
            Assert.True(FlopOf("9h 9d 9c 6s 6h").FullHouse);
            Assert.Equal("Full House,Nine over Six", FlopOf("9h 9d 9c 6s 6h").MyHand.Description);
        }

        [Fact]
        public void FlopReadsTheBoardTextureAndWarnsOfIt()
        {
            Assert.Equal(Values.Seven, FlopOf("7h 7d 7c As Kc").IsTripled());
            // A tripled board is reported by IsTripled only; IsPaired gives Nothing for it.
            Assert.Equal(Values.Nothing, FlopOf("7h 7d 7c As Kc").IsPaired());
            Assert.Equal(Values.Seven, FlopOf("7h Kd 7c As 2c").IsPaired());
            // SameSuit counts the board alone, so the As in the hole does not add to the three
            // hearts.
            Assert.Equal(3, FlopOf("Qh 7h 2h As Kc").SameSuit());
            Assert.Equal(2, FlopOf("Qh 7h 2c As Kc").SameSuitI);
            Assert.True(FlopOf("9h 8d 7c As Kc").ThreeInARow());
            // The ace counts low, so A-3-2 counts as three in a row.
            Assert.True(FlopOf("Ah 3d 2c 9s Kc").ThreeInARow());
            Assert.False(FlopOf("Kh 9d 4c As 2c").ThreeInARow());
            Assert.Equal(1, FlopOf("Kh 7h 2c Ah 5h").FlushDraw());
            Assert.Equal(2, FlopOf("Kh 7h 2c 9h 5h").FlushDraw());
            Assert.Equal(2, FlopOf("Qh 7h 2h Kh 5c").FlushDraw());
            Assert.Equal(0, FlopOf("Qh 7h 2h Jh 5c").FlushDraw());
            Assert.True(FlopOf("9h 6s 2c 8c 7d").StraightDraw());
            Assert.False(FlopOf("Kh 9d 4c 2c 7d").StraightDraw());
            Assert.True(FlopOf("Ah 4d 2c Kc Qd").PossibleStraight());
            Assert.False(FlopOf("Kh 9d 4c 2c 7d").PossibleStraight());
            // A paired board warns of a possible full house.
            Assert.Equal("CAUTION: Possible Full House on board!", FlopOf("Kh Kc 9h 2s 3d").Caution());
            // Three suited, connected cards warn of both a flush and a straight.
            Assert.Equal("CAUTION: Possible Flush, Straight on board!", FlopOf("9h 8h 7h 2s 3d").Caution());
            // An empty string, not null, means no warning. The same board gives none once both
            // hole cards are hearts, and a dry board gives none either.
            Assert.Equal("", FlopOf("9h 8h 7h Ah 3h").Caution());
            Assert.Equal("", FlopOf("Kh 7d 2c As 3d").Caution());
        }

        [Fact]
        public void TurnAndRiverCountTheirExtraBoardCards()
        {
            Turn turn = TurnOf("Qh 7h 2h 5h Ac Kc");
            // On a Turn the four board cards count, so the four hearts give 4.
            Assert.Equal(4, turn.SameSuitI);
            Assert.Equal("", turn.Caution());
            Assert.True(TurnOf("9h 8d 7c 6s Ac Kc").FourInARow());
            // Again the ace counts low, so A-4-3-2 is four in a row.
            Assert.True(TurnOf("Ah 4d 3c 2s 9c Kc").FourInARow());
            Assert.True(TurnOf("Kh 9d 4c 3h 9c 4d").TwoPairs());
            // A pocket pair matching a board card is a set and not two pairs, on the turn as on
            // the river below.
            Assert.Equal(Values.Two, TurnOf("Kh 9d 4c 2h 2c 2d").Set());
            Assert.False(TurnOf("Kh 9d 4c 2h 2c 2d").TwoPairs());
            Assert.Equal(Values.Four, TurnOf("Kh 4d 4c 4h 9c 2c").IsTripled());
            // Board Th 9d 9c 6s with 8c 7d makes ten-to-six, which counts as a possible straight.
            Assert.True(TurnOf("Th 9d 9c 6s 8c 7d").PossibleStraight());
            Assert.True(TurnOf("Kh 9h 4h 2c Ah 3h").Flush);

            // All five river board cards are hearts, so SameSuit gives 5.
            River river = RiverOf("Kh 9h 7h 4h 2h Ac Qc");
            Assert.Equal(5, river.SameSuit());
            Assert.True(river.Flush);
            Assert.Equal(Values.Nine, RiverOf("Kh 9h 9d 4h 4c 2h 3h").IsPaired());
            Assert.Equal(Values.Nine, RiverOf("9h 9d 9c 9s 2h Ac Kc").IsTripled());
            Assert.Equal(Values.Two, RiverOf("Kh 9d 4c 6s 2h 2c 2d").Set());
            Assert.False(RiverOf("Kh 9d 4c 6s 2h 2c 2d").TwoPairs());
            Assert.True(RiverOf("Kh 9d 4c 6s 2h 2c 9c").TwoPairs());
            Assert.True(RiverOf("Kh 9d 8c 6s 2h Tc 7c").Straight);
        }

        [Fact]
        public void SimulationsCountTheDealsNoOpponentBeats()
        {
            double win = 0;
            Flop nuts = FlopOf("Qh Jh Th Ah Kh");
            // The first argument affects the result, and win gets the chance in percent through
            // ref. A straight flush is beaten by no deal, so win is 100.
            Assert.StartsWith("Your chance to win this pot is 100%", nuts.RunSimulation(3, ref win));
            Assert.Equal(100, win, 3);
            Assert.Equal(new[] { "Straight Flush", "Nothing" }, nuts.WinnerHand);

            Flop weak = FlopOf("Ah Kd 9c 7s 2d");
            weak.RunSimulation(1, ref win);
            double one = win;
            weak.RunSimulation(4, ref win);
            // Raising the first argument from 1 to 4 must lower the chance to win by at least one
            // point.
            Assert.InRange(win, 1, one - 1);
            // The first two WinnerPct entries together stay at or below the chance to win.
            Assert.InRange(weak.WinnerPct[0] + weak.WinnerPct[1], 1, win);

            // The opponents are base Agents with no money.
            var opponents = new ArrayList { new Agent("a", 0, false), new Agent("b", 0, false) };
            weak.RunSmartSimulation(opponents, out win);
            Assert.InRange(win, 1, one - 1);

            Turn turn = TurnOf("Ah Kd 9c 3h 7s 2d");
            turn.RunSimulation(1, ref win);
            Assert.InRange(win, 1, 99);
            ((Flop)turn).RunSmartSimulation(opponents, out double smart);
            // The smart simulation on the turn comes out at or below the plain one just run.
            Assert.InRange(smart, 1, win);
        }
    }
}
