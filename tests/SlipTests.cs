using System.Linq;
using Xunit;
using static Holdem.Winner.Shared.Tests.Helpers;

namespace Holdem.Winner.Shared.Tests
{
    /// <summary>The slips mended for the jobs, each through the classes that showed it.</summary>
    public class SlipTests
    {
        static readonly Action[] FacingBet = { Action.Fold, Action.Call, Action.Raise };
        static readonly Action[] NoBet = { Action.Fold, Action.Check, Action.Bet };

        [Fact]
        public void AnyOneLineDropsEveryEntryHoldingItsRank()
        {
            var glob = new Globals();
            Card[] c = Cards("Qh 7d 2c Ah Kh");
            glob.EvalFlop(c[0], c[1], c[2], c[3], c[4], 90);
            var lines = glob.better_hands.Process().Cast<string>().ToList();

            Assert.Contains(lines, l => l.StartsWith("Any One Q ("));
            Assert.All(lines.Where(l => l.Contains("Q")), l => Assert.StartsWith("Any One Q", l));
        }

        [Fact]
        public void HighCardScoresInItsOwnBandAndWinsSimulations()
        {
            var hand = new Hand(new Card("Ah"), new Card("Kh"), new Card("Qh"), new Card("7d"), new Card("2c"));
            Assert.InRange(hand.Value(), Hand.HC_VALUE, Hand.OP_VALUE - 1);

            Card[] c = Cards("Qh 7d 2c Ah Kh");
            var flop = new Flop(c[0], c[1], c[2], c[3], c[4]);
            double win = 0;
            flop.RunSimulation(1, ref win);
            Assert.Contains("High Card", flop.WinnerHand);
        }

        [Fact]
        public void GreaterThanHoldsWhenThePropertyIsAboveTheOperand()
        {
            FreshPath();
            var strategy = new Strategy("gt");
            var rule = new BaseRule(Stage.Flop) { Name = "bet", Description = "BetLevel GT 2" };
            rule.AddCondition(new Condition(new Domain().GetAttribute("BetLevel"), Operators.GT, "2"));
            rule.Dec = new Decision((int)DecType.RaiseAndReraise);
            strategy.AddRule(rule, Stage.Flop);
            strategy.Save();
            var agent = new AgentRules("gt", 100);
            Card[] c = Cards("Ah Kh Qh 7d 2c");

            var answered = CloseModal();
            Assert.Equal(Action.Raise, agent.DecideReal(FacingBet, Stage.Flop, c.Take(2).ToArray(), c.Skip(2).ToArray(),
                3, 0, new double[] { 0, 3, 6 }, 10, 3, 1, 1, "g1", ""));
            Assert.Equal(1, answered[0]);
            Assert.Equal(Action.Fold, agent.DecideReal(FacingBet, Stage.Flop, c.Take(2).ToArray(), c.Skip(2).ToArray(),
                1, 0, new double[] { 0, 1, 2 }, 10, 3, 1, 1, "g1", ""));
        }

        [Fact]
        public void TightPlayerFoldsToABetButNeverFoldsAFreeCheck()
        {
            var agent = new AgentTight("tight", 100);
            Card[] hole = Cards("7c 2d");
            Assert.Equal(Action.Fold, agent.DecideReal(FacingBet, Stage.Preflop, hole, null, 1, 0, new double[] { 0, 1, 2 }, 3, 3, 1, 1, "g", ""));
            Assert.Equal(Action.Check, agent.DecideReal(NoBet, Stage.Preflop, hole, null, 1, 0, new double[] { 0, 0, 1 }, 3, 3, 1, 1, "g", ""));
        }

        [Fact]
        public void NoFoldChecksWhenCheckIsAvailable()
        {
            var agent = new AgentNoFold("nofold", 100);
            Card[] hole = Cards("7c 2d");
            Assert.Equal(Action.Check, agent.DecideReal(NoBet, Stage.Flop, hole, null, 1, 0, new double[] { 0, 0, 1 }, 3, 3, 1, 1, "g", ""));
            Assert.Equal(Action.Call, agent.DecideReal(FacingBet, Stage.Flop, hole, null, 1, 0, new double[] { 0, 1, 2 }, 3, 3, 1, 1, "g", ""));
        }

        [Fact]
        public void TurnAnswersFlopTypedCallersWithAllFourBoardCards()
        {
            Card[] c = Cards("Ks 9d 4c 4h 4d Qc");
            Flop turn = new Turn(c[0], c[1], c[2], c[3], c[4], c[5]);
            Assert.Equal(Values.Four, turn.Trips());
            Assert.Equal(Values.Four, turn.IsPaired());
        }
    }
}
