/*
 * Tests each kind of player on fixed cards: the human's dialog, AgentManual, AgentOdds,
 * AgentPower, AgentTight and the base Agent. Most checks go through Decide with a set of offered
 * actions, a stage and one card string, with the hole cards first and the board after them. Pot,
 * position and level are given as named extras. The odds tests call CalcOdds street by street on
 * one agent, and some assertions compare a later street's figure with an earlier one's, so those
 * calls must stay in order. The power test also reads back the log file the agent writes under a
 * fresh path.
 */
using System.IO;
using System.Linq;
using Xunit;
using static Holdem.Winner.Shared.Tests.Helpers;

namespace Holdem.Winner.Shared.Tests
{
    /// <summary>The players: the human's dialog and the computer players' decisions.</summary>
    public class AgentTests
    {
        [Fact]
        public void HumanDialogOffersTheChoicesAndReturnsThePressedOne()
        {
            var human = new AgentHuman("you", 100);
            string[] seen = null;
            // AnswerModal gets a callback that runs on the form the agent shows. This one records
            // the three button captions and the text box, then presses the third button, so the
            // decision below comes back as Raise.
            AnswerModal(f =>
            {
                var form = (AgentForm)f;
                seen = new[] { form.button1.Text, form.button2.Text, form.button3.Text, form.textBox1.Text };
                form.button3.PerformClick();
            });
            Assert.Equal(Action.Raise, Decide(human, FacingBet, Stage.Flop, "Ah Kh Qh 7d 2c"));
            // The captions follow the order of the offered actions, and the text box shows the
            // history text that was passed along with the decision.
            Assert.Equal(new[] { "Fold", "Call", "Raise", "history" }, seen);

            // third starts as true, so the assertion below passes only if the callback really saw
            // the third button hidden. With just Fold and Check offered, the second button returns
            // Check.
            bool third = true;
            AnswerModal(f => { third = ((AgentForm)f).button3.Visible; ((AgentForm)f).button2.PerformClick(); });
            Assert.Equal(Action.Check, Decide(human, new[] { Action.Fold, Action.Check }, Stage.Preflop, "Ah Kh"));
            Assert.False(third);

            // When the dialog is dismissed through CloseModal rather than by a button, the answer
            // is Fold, even though Call and Raise were offered.
            CloseModal();
            Assert.Equal(Action.Fold, Decide(human, FacingBet, Stage.Preflop, "Ah Kh"));
        }

        [Fact]
        public void ManualPlayerDecidesEachStreetFromItsOdds()
        {
            // One agent is reused across all streets, so the figures read after each Decide come
            // from the latest call.
            var agent = new AgentManual("manual", 100, false);
            Assert.Equal(Action.Check, Decide(agent, NoBet, Stage.Preflop, "Ah Kh"));
            Assert.Equal(Action.Raise, Decide(agent, FacingBet, Stage.Flop, "Ah Kh Qh Jh Th"));
            // A royal flush made by the hole cards and the board leaves no deal that beats it.
            // FlopSim is a whole percent, so it reads 100.
            Assert.Equal(100, agent.FlopSim);
            Assert.Equal(Action.Raise, Decide(agent, FacingBet, Stage.Turn, "Ah Kh Qh Jh Th 2c"));
            Assert.Equal(Action.Raise, Decide(agent, FacingBet, Stage.River, "Ah Kh Qh Jh Th 2c 3d"));
            // River is a fraction and not a percent: the same certainty reads 1 here where FlopSim
            // read 100.
            Assert.Equal(1f, agent.River);

            // A weak hand folds to a bet the pot does not pay for, and bets when nobody has.
            Assert.Equal(Action.Fold, Decide(agent, FacingBet, Stage.Flop, "7c 2d Ah Kh Qh", pot: 1));
            Assert.Equal(Action.Check, Decide(agent, NoBet, Stage.Flop, "7c 2d Ah Kh Qh", pot: 1));
        }

        [Fact]
        public void ManualPlayerCalculatesTheOddsOfEveryStreet()
        {
            var agent = new AgentManual("manual", 100, false);
            Card[] hole = Cards("Ah Kh");
            Card[] board = Cards("Qh 7d 2c 5s 9d");
            // The same five-card board goes to each street's call. The numeric arguments after it
            // are kept the same on every street so that only the stage changes.
            agent.CalcOdds(Stage.Flop, hole, board, 1, 0, 4);
            // Ace-king suited ranks 4th of the 169 starting hands and falls in group 1; the Hand
            // Info window shows the same rank.
            Assert.Equal(4, agent.PocketRank);
            Assert.Equal(1, agent.PocketGroup);
            // FlopCurr is a fraction in 0 to 1, while FlopSim is a percent in 1 to 99.
            Assert.InRange(agent.FlopCurr, 0.01, 0.99);
            Assert.InRange(agent.FlopSim, 1, 99);
            // BetterHands holds text entries. With a queen on the board, any hand holding one
            // queen pairs it and beats ace-high.
            Assert.Contains(agent.BetterHands.Cast<string>(), s => s.StartsWith("Any One Q ("));

            agent.CalcOdds(Stage.Turn, hole, board, 1, 0, 4);
            Assert.InRange(agent.TurnCurr, 0.01, 0.99);
            Assert.InRange(agent.TurnSim, 1, 99);
            // The 5s gives ace-king nothing, so the turn's chance to win has to fall below the
            // flop's.
            Assert.True(agent.TurnSim < agent.FlopSim);

            agent.CalcOdds(Stage.River, hole, board, 1, 0, 4);
            // The lower bound is smaller than on the other streets because the river's chance is a
            // fraction and can be very small.
            Assert.InRange(agent.River, 0.001, 0.99);
            Assert.Equal("High Card Ace", agent.RiverR.MyHand.Description);
            Assert.NotEmpty(agent.BetterHands);
        }

        [Fact]
        public void OddsPlayerPlaysPreflopBySeatAndWorksEachStreetOnce()
        {
            var agent = new AgentOdds("odds", 100, false);
            // Preflop, the same bet is met differently by seat and bet level. Aces in seat 1
            // raise, AK in seat 3 calls, KJ in seat 3 folds at level 2, and 72 in seat 9 folds.
            Assert.Equal(Action.Raise, Decide(agent, FacingBet, Stage.Preflop, "Ah Ad", position: 1));
            Assert.Equal(Action.Call, Decide(agent, FacingBet, Stage.Preflop, "Ah Kd", position: 3));
            Assert.Equal(Action.Fold, Decide(agent, FacingBet, Stage.Preflop, "Kh Jd", position: 3, level: 2));
            Assert.Equal(Action.Fold, Decide(agent, FacingBet, Stage.Preflop, "7h 2d", position: 9));

            // The preflop call comes first, with a null board, and the flop calls follow it.
            agent.CalcOdds(Stage.Preflop, Cards("Ah Kh"), null, 1, 0, 4);
            agent.CalcOdds(Stage.Flop, Cards("Ah Kh"), Cards("Qh Jh Th"), 1, 0, 4);
            Assert.Equal(100, agent.FlopSim);
            Assert.Equal(1f, agent.FlopCurr);
            // A second flop call on a board that misses still reports 100. The flop figures are
            // worked out once per hand, so the first flop's result stands.
            agent.CalcOdds(Stage.Flop, Cards("Ah Kh"), Cards("7c 5d 2s"), 1, 0, 4);
            Assert.Equal(100, agent.FlopSim);

            agent.CalcOdds(Stage.Turn, Cards("Ah Kh"), Cards("Qh Jh Th 2c"), 1, 0, 4);
            Assert.Equal(100, agent.TurnSim);
            // Holding the royal flush on the turn, nothing beats the hand, so the list is empty.
            Assert.Empty(agent.BetterHands);
            agent.CalcOdds(Stage.River, Cards("Ah Kh"), Cards("Qh Jh Th 2c 3d"), 1, 0, 4);
            Assert.Equal(1f, agent.River);
            Assert.True(agent.RiverR.StraightFlush);
        }

        [Fact]
        public void OddsPlayerListsEachFlopsOwnBetterHands()
        {
            var agent = new AgentOdds("odds", 100, false);
            // All four streets run in order, as in a real hand. Only the list left by the last
            // call is checked.
            foreach (Stage stage in new[] { Stage.Preflop, Stage.Flop, Stage.Turn, Stage.River })
                agent.CalcOdds(stage, Cards("Kc Qc"), Cards("Kd 9h 4s 2c 7d"), 1, 0, 4);
            // With kings on a Kd 9h 4s board, the first entry covers all 6 combinations of two
            // aces, since 4 aces give 4·3/2 = 6 pairs.
            Assert.Equal("All AA(6)", agent.BetterHands[0]);

            // A new preflop call starts a new hand, so the flop that follows lists its own better
            // hands and not the earlier board's.
            agent.CalcOdds(Stage.Preflop, Cards("7h 7s"), null, 1, 0, 4);
            agent.CalcOdds(Stage.Flop, Cards("7h 7s"), Cards("As Ks Qs"), 1, 0, 4);
            // Entries take one of two forms: a whole group marked All with its combination count,
            // or a single two-card holding such as 9s8s.
            Assert.Equal(new[] { "All 99(6)", "9s8s" }, agent.BetterHands.Cast<string>().Take(2));
        }

        [Fact]
        public void PowerPlayerDecidesByStreetAndLogsEachDecision()
        {
            // The agent's log turns up in the directory FreshPath returns, so this run sees only
            // its own file.
            string path = FreshPath();
            var agent = new AgentPower("power", 100);
            Assert.Equal(Action.Raise, Decide(agent, FacingBet, Stage.Preflop, "Ah Ad", position: 1));
            Assert.Equal(Action.Call, Decide(agent, FacingBet, Stage.Preflop, "Ah Kd", position: 3));
            Assert.Equal(Action.Fold, Decide(agent, FacingBet, Stage.Preflop, "7h 2d", position: 9));
            Assert.Equal(Action.Raise, Decide(agent, FacingBet, Stage.Flop, "9s 9d 9h Kc 4d"));
            Assert.Equal(Action.Raise, Decide(agent, FacingBet, Stage.Turn, "9s 9d 9h Kc 4d 2s"));
            Assert.Equal(Action.Raise, Decide(agent, FacingBet, Stage.River, "9s 9d 9h Kc 4d 2s 7c"));
            // A weak river hand folds to a bet.
            Assert.Equal(Action.Fold, Decide(agent, FacingBet, Stage.River, "7c 2d Ah Kh Qh 9s 4c"));

            // Single also asserts that exactly one power log exists.
            string log = Directory.GetFiles(path, "power*.log").Single();
            string[] lines;
            // The file is opened with FileShare.ReadWrite, so it can be read while the agent still
            // holds it open for writing.
            using (var reader = new StreamReader(new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                lines = reader.ReadToEnd().Split(new[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
            // There is one line for each of the seven decisions made above.
            Assert.Equal(7, lines.Length);
            Assert.StartsWith("g1, ", lines[0]);
            // Each line starts with the game id and ends with the chosen action followed by two
            // more figures.
            Assert.EndsWith(", Raise, 2, 98", lines[0]);
            // lines[5] is the sixth decision, the river raise. It lists the stage, all seven cards
            // and the figures after them.
            Assert.Contains(", River, 9s, 9d, 9h, Kc, 4d, 2s, 7c, 1, 0 1 2, 10, ", lines[5]);

            // A small top pair calls a single bet on the turn that the pot does not pay for.
            Decide(agent, FacingBet, Stage.Preflop, "7c 5d", position: 1);
            Decide(agent, FacingBet, Stage.Flop, "7c 5d 7h 4d 2s");
            // The earlier preflop and flop calls set up the hand, so that this turn decision sees
            // the same hand on every street.
            Assert.Equal(Action.Call, Decide(agent, FacingBet, Stage.Turn, "7c 5d 7h 4d 2s 3c", pot: 1));
            // First to act on the river, the players still to act count as opponents too.
            Assert.Equal(Action.Fold, agent.DecideReal(FacingBet, Stage.River, Cards("8h 8d"), Cards("Kc 9d 4s 2h 7c"),
                1, 0, Costs, 10, 1, 0, 3, "g1", "history"));
        }

        [Fact]
        public void TightPlayerDecidesByPocketScoreAndEvaluation()
        {
            // AgentTight sorts the starting hands by pocket score and then decides on later
            // streets by evaluating the hand.
            var agent = new AgentTight("tight", 100);
            Assert.Equal(Action.Raise, Decide(agent, FacingBet, Stage.Preflop, "Ah Kd"));
            // A small pair still calls at bet level 2, where AK raised at the default level.
            Assert.Equal(Action.Call, Decide(agent, FacingBet, Stage.Preflop, "4h 4d", level: 2));
            Assert.Equal(Action.Raise, Decide(agent, FacingBet, Stage.Flop, "Ah Kh Qh Jh Th"));
            Assert.Equal(Action.Fold, Decide(agent, FacingBet, Stage.Flop, "7c 2d Ah Kh Qh"));
            Assert.Equal(Action.Raise, Decide(agent, FacingBet, Stage.Turn, "Ah Kh Qh Jh Th 2c"));
            // The same weak hand that folded on the flop calls on the river.
            Assert.Equal(Action.Call, Decide(agent, FacingBet, Stage.River, "7c 2d Ah Kh Qh 9s 4c"));
        }

        [Fact]
        public void BaseAgentDecidesAtRandomAndKeepsItsBankroll()
        {
            var agent = new Agent("base", 100, false);
            // Before any game is played, FlopPct gives 0.45 and WinPct gives 0.
            Assert.Equal(0.45f, agent.FlopPct());
            Assert.Equal(0f, agent.WinPct());
            agent.GamesPlayed = 20;
            agent.FlopsSeen = 6;
            // YouWin adds the 30 won to the 100 start, giving 130, and counts one win. That makes
            // 1 win in 20 games 0.05, and 6 flops in 20 games 0.3.
            agent.YouWin("g1", 30, "pair");
            Assert.Equal(0.3f, agent.FlopPct(), 5);
            Assert.Equal(0.05f, agent.WinPct(), 5);
            Assert.Equal(130, agent.Money);

            // Decide picks at random, so 60 tries are made. With no bet to face, Fold never comes
            // up, but both Check and Bet do.
            var picks = Enumerable.Range(0, 60).Select(i => Decide(agent, NoBet, Stage.Flop, "Ah Kh Qh 7d 2c")).ToList();
            Assert.DoesNotContain(Action.Fold, picks);
            Assert.Contains(Action.Check, picks);
            Assert.Contains(Action.Bet, picks);
            // With a null second argument, the choice is still one of the offered actions.
            Assert.Contains(agent.Decide(FacingBet, null), FacingBet);

            Card[] hole = Cards("Ah Kh");
            // The first argument picks the action by index: 0 gives Check from NoBet here, and 2
            // gives Raise from FacingBet below.
            Assert.Equal(Action.Check, agent.LogAndReturn(0, NoBet, Stage.Flop, hole, null, 1, 0, new double[] { 0, 0, 1 }, 10, 3, 1, 1, "g1", 0));
            // The check costs nothing, so the bankroll stays at 130.
            Assert.Equal(130, agent.Money);
            Assert.Equal(Action.Raise, agent.LogAndReturn(2, FacingBet, Stage.Flop, hole, null, 1, 0, Costs, 10, 3, 1, 1, "g1", 0));
            // The raise takes 2 from the bankroll, leaving 128.
            Assert.Equal(128, agent.Money);
        }
    }
}
