/*
 * Pins single behaviours, each through the classes that show it: grouping in better_hands, the
 * winner's hand named by a Flop simulation, the GT operator of a rule, the fixed-style agents'
 * choices, and Turn answering through a Flop-typed reference. Tests that save a strategy call
 * FreshPath first so the file lands in an empty folder, and they build the agent only after Save.
 */
using System.Linq;
using Xunit;
using static Holdem.Winner.Shared.Tests.Helpers;

namespace Holdem.Winner.Shared.Tests
{
    /// <summary>The slips mended for the jobs, each through the classes that showed it.</summary>
    public class SlipTests
    {
        [Fact]
        public void AnyOneLineDropsEveryEntryHoldingItsRank()
        {
            var glob = new Globals();
            Card[] c = Cards("Qh 7d 2c Ah Kh");
            // EvalFlop fills better_hands, read just below.
            glob.EvalFlop(c[0], c[1], c[2], c[3], c[4], 90);
            var lines = glob.better_hands.Process().Cast<string>().ToList();

            Assert.Contains(lines, l => l.StartsWith("Any One Q ("));
            // Any line that mentions a queen must be the single "Any One Q" line; no pair or
            // two-card entry holding a Q is listed on its own.
            Assert.All(lines.Where(l => l.Contains("Q")), l => Assert.StartsWith("Any One Q", l));
        }

        [Fact]
        public void HighCardWinsCountInSimulations()
        {
            Card[] c = Cards("Qh 7d 2c Ah Kh");
            var flop = new Flop(c[0], c[1], c[2], c[3], c[4]);
            double win = 0;
            // A single simulation run is enough to check that WinnerHand names a high-card winner.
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
            // The agent reads the strategy saved under THE_PATH, so it is built after Save.
            var agent = new AgentRules("gt", 100);

            // The closer is armed before the decision; answered counts the modal boxes it closed,
            // and firing the rule shows one.
            var answered = CloseModal();
            // The level argument feeds BetLevel: at 3 the GT 2 condition holds and the
            // RaiseAndReraise rule raises, while at 1 no rule matches and the agent folds.
            Assert.Equal(Action.Raise, Decide(agent, FacingBet, Stage.Flop, "Ah Kh Qh 7d 2c", level: 3));
            Assert.Equal(1, answered[0]);
            Assert.Equal(Action.Fold, Decide(agent, FacingBet, Stage.Flop, "Ah Kh Qh 7d 2c", level: 1));
        }

        [Fact]
        public void TightPlayerFoldsToABetButNeverFoldsAFreeCheck()
        {
            var agent = new AgentTight("tight", 100);
            // Seven-deuce offsuit is folded when facing a bet, but checked when there is nothing
            // to call.
            Assert.Equal(Action.Fold, Decide(agent, FacingBet, Stage.Preflop, "7c 2d"));
            Assert.Equal(Action.Check, Decide(agent, NoBet, Stage.Preflop, "7c 2d"));
        }

        [Fact]
        public void NoFoldChecksWhenCheckIsAvailable()
        {
            var agent = new AgentNoFold("nofold", 100);
            // The agent checks when a check is offered and calls when facing a bet.
            Assert.Equal(Action.Check, Decide(agent, NoBet, Stage.Flop, "7c 2d Ah Kh Qh"));
            Assert.Equal(Action.Call, Decide(agent, FacingBet, Stage.Flop, "7c 2d Ah Kh Qh"));
        }

        [Fact]
        public void TurnAnswersFlopTypedCallersWithAllFourBoardCards()
        {
            Card[] c = Cards("Ks 9d 4c 4h 4d Qc");
            // The Turn is held in a Flop-typed variable. Four of a rank needs 4h, the fourth board
            // card, so both answers show that all four board cards are counted.
            Flop turn = new Turn(c[0], c[1], c[2], c[3], c[4], c[5]);
            Assert.Equal(Values.Four, turn.Trips());
            Assert.Equal(Values.Four, turn.IsPaired());
        }
    }
}
