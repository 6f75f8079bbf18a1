/*
 * Tests the rule-based player end to end: strategies are built in code as the rule editor would
 * build them, saved under a fresh THE_PATH, loaded by AgentRules and played through Decide. It
 * also checks Domain's catalogue of attributes and operand lists, Strategy's per-stage lists
 * across Save and Load, and how Decision turns a decision type into an action. Rules of a stage
 * are tried in the order they were added. A fired rule shows a modal box, which the tests close
 * and count with CloseModal or DecideClosingEveryBox, armed before the decision.
 */
using System.Linq;
using Xunit;
using static Holdem.Winner.Shared.Tests.Helpers;

namespace Holdem.Winner.Shared.Tests
{
    /// <summary>The rule-based player and its strategy model.</summary>
    public class StrategyTests
    {
        /// <summary>
        /// The Description is set to the name, the conditions are added in the order given, and the
        /// decision has no percentages.
        /// </summary>
        static BaseRule Rule(Stage stage, string name, DecType decision, params Condition[] conditions)
        {
            var rule = new BaseRule(stage) { Name = name, Description = name, Dec = new Decision((int)decision) };
            foreach (Condition c in conditions) rule.AddCondition(c);
            return rule;
        }

        /// <summary>A condition on the named attribute of the turn, as the rule editor offers them.</summary>
        static Condition When(string attribute, Operators op, string operand)
        {
            // Domain names attributes the same way for each stage, so the stage filter picks the
            // turn one; First throws if the name is absent.
            Attribute a = new Domain().Attributes.Cast<Attribute>().First(x => x.Phase == Stage.Turn && x.Name == attribute);
            return new Condition(a, op, operand);
        }

        [Fact]
        public void RulesPlayerFiresTheFirstMatchingRuleOfItsSavedStrategy()
        {
            FreshPath();
            var strategy = new Strategy("rules");
            strategy.AddRule(Rule(Stage.Turn, "flush", DecType.RaiseAndReraise, When("Flush", Operators.EQ, "true")), Stage.Turn);
            // A set of nines, attached to "I have a set", as the editor expands it.
            Condition set = When("A set", Operators.EQ, "true");
            // The attachment on SetV with operand "9" narrows "A set" to a set of nines.
            set.AddAttachment(new Condition(new Attribute(Stage.Turn, "A set", typeof(Turn), "SetV", typeof(Values),
                "cards", "", HighLevel.MyHand, "", "", false), Operators.EQ, "9"));
            strategy.AddRule(Rule(Stage.Turn, "nines", DecType.Slowplay, set, When("Rank", Operators.GT, "50")), Stage.Turn);
            strategy.AddRule(Rule(Stage.Turn, "any", DecType.RaiseAndReraise), Stage.Turn);
            strategy.Save();

            var agent = new AgentRules("rules", 100);
            var fired = CloseModal();
            // The hole cards 9s 9d with 9h on the board make a set of nines without a flush, so
            // the "nines" rule fires. Slowplay facing a bet gives Call, and one box is shown.
            Assert.Equal(Action.Call, Decide(agent, FacingBet, Stage.Turn, "9s 9d 9h Kc 4d 2s"));
            Assert.Equal(1, fired[0]);

            // A set of another rank falls through to the last rule; a flop with no rules, and the
            // preflop, fold.
            CloseModal();
            // A set of eights fails the nines attachment, so the catch-all "any" rule raises. The
            // flop has no rules and the preflop has none, so both fold.
            Assert.Equal(Action.Raise, Decide(agent, FacingBet, Stage.Turn, "8s 8d 8h Kc 4d 2s"));
            Assert.Equal(Action.Fold, Decide(agent, FacingBet, Stage.Flop, "9s 9d 9h Kc 4d"));
            Assert.Equal(Action.Fold, Decide(agent, FacingBet, Stage.Preflop, "9s 9d"));

            // A condition that cannot be read fails its rule, and the next rule decides: a flop
            // operand that is no number, and a turn property that does not exist, named in one box.
            var broken = new Strategy("broken");
            // The operand "x" cannot be read as a number for BetLevel.
            broken.AddRule(Rule(Stage.Flop, "x", DecType.RaiseAndReraise,
                new Condition(new Domain().GetAttribute("BetLevel"), Operators.EQ, "x")), Stage.Flop);
            broken.AddRule(Rule(Stage.Flop, "call", DecType.CheckAndCall), Stage.Flop);
            broken.AddRule(Rule(Stage.Turn, "x", DecType.RaiseAndReraise, new Condition(new Attribute(Stage.Turn, "x",
                typeof(Turn), "Nonesuch", typeof(Values), "cards", "", HighLevel.MyHand, "", "", false), Operators.EQ, "9")), Stage.Turn);
            broken.AddRule(Rule(Stage.Turn, "call", DecType.CheckAndCall), Stage.Turn);
            broken.Save();
            agent = new AgentRules("broken", 100);
            // The out value is reused, so only the turn decision's count of two boxes is checked.
            Assert.Equal(Action.Call, DecideClosingEveryBox(agent, Stage.Flop, "9s 9d 9h Kc 4d", out int boxes));
            Assert.Equal(Action.Call, DecideClosingEveryBox(agent, Stage.Turn, "9s 9d 9h Kc 4d 2s", out boxes));
            Assert.Equal(2, boxes);
        }

        /// <summary>One decision, closing every message box it shows; boxes tells how many.</summary>
        static Action DecideClosingEveryBox(Agent agent, Stage stage, string cards, out int boxes)
        {
            int count = 0;
            bool done = false;
            System.Action<System.Windows.Forms.Form> close = null;
            // Each close re-arms a fresh timer with this same handler, so a chain of boxes is
            // closed one after another. Once done is set, a timer still pending closes nothing and
            // adds nothing to the count.
            close = f => { if (done) return; count++; f.Close(); AnswerModal(close); };
            AnswerModal(close);
            Action action = Decide(agent, FacingBet, stage, cards);
            done = true;
            boxes = count;
            return action;
        }

        [Fact]
        public void ARuleOnTheTenTheDomainOffersFiresForASetOfTens()
        {
            FreshPath();
            var strategy = new Strategy("tens");
            Condition set = new Condition(new Domain().GetAttribute("A set"), Operators.EQ, "true");
            set.AddAttachment(new Condition(new Attribute(Stage.Flop, "A set", typeof(Flop), "SetV", typeof(Values),
                "cards", "", HighLevel.MyHand, "", "", false), Operators.EQ, Domain.GenerateStrings("cards")[4]));
            strategy.AddRule(Rule(Stage.Flop, "tens", DecType.Slowplay, set), Stage.Flop);
            strategy.Save();

            var fired = CloseModal();
            // Slowplay facing a bet gives Call.
            Assert.Equal(Action.Call, Decide(new AgentRules("tens", 100), FacingBet, Stage.Flop, "Tc Td Ts 8h 3c"));
            Assert.Equal(1, fired[0]);
        }

        [Fact]
        public void DomainNamesOnlyPropertiesItsObjectsHave()
        {
            var attributes = new Domain().Attributes.Cast<Attribute>().ToList();
            foreach (Stage stage in new[] { Stage.Flop, Stage.Turn, Stage.River })
                Assert.Equal(23, attributes.Count(a => a.Phase == stage));
            foreach (Attribute a in attributes)
            {
                // Reflection checks that each attribute's property exists on its object type, and
                // the second property on the second type when there is one; a failure reports the
                // attribute's name.
                Assert.True(a.ObjectType.GetProperty(a.PropertyName) != null, a.Name);
                Assert.True(a.ObjectType2 == null || a.ObjectType2.GetProperty(a.PropertyName2) != null, a.Name);
            }
            Assert.Null(new Domain().GetAttribute("Nonesuch"));

            // GenerateStrings knows "num1-5", "bools" and "cards" (14 values, K second), and
            // returns null for any other key.
            Assert.Equal(new[] { "1", "2", "3", "4", "5" }, Domain.GenerateStrings("num1-5"));
            Assert.Equal(new[] { "true", "false" }, Domain.GenerateStrings("bools"));
            string[] cards = Domain.GenerateStrings("cards");
            Assert.Equal(14, cards.Length);
            Assert.Equal("K", cards[1]);
            Assert.Null(Domain.GenerateStrings("other"));
        }

        [Fact]
        public void StrategyKeepsRulesPerStageAndSurvivesSaveAndLoad()
        {
            FreshPath();
            var strategy = new Strategy("kept");
            strategy.AddRule(Rule(Stage.Preflop, "p", DecType.CheckAndCall), Stage.Preflop);
            strategy.AddRule(Rule(Stage.Flop, "f1", DecType.LeadTwo, When("Paired", Operators.EQ, "true")), Stage.Flop);
            strategy.AddRule(Rule(Stage.Flop, "f2", DecType.CheckAndFold), Stage.Flop);
            strategy.AddRule(Rule(Stage.River, "r", DecType.Slowplay), Stage.River);
            // RemoveRule takes a rule name and a stage. GetList takes a stage index: 0 preflop, 1
            // flop, 2 turn, 3 river.
            strategy.RemoveRule("f2", Stage.Flop);
            Assert.Equal(new[] { "f1" }, strategy.GetList(1).Cast<BaseRule>().Select(r => r.Name));
            Assert.Empty(strategy.GetList(2));
            strategy.Save();

            Strategy loaded = Strategy.Load("kept");
            Assert.Equal("p", ((BaseRule)loaded.GetList(0)[0]).Name);
            Assert.Equal("r", ((BaseRule)loaded.GetList(3)[0]).Name);
            var flop = (BaseRule)loaded.GetList(1).Cast<BaseRule>().Single();
            // After Load the decision keeps its description, and the condition keeps its
            // attribute's property name, PairedB.
            Assert.Equal("Lead Two Bets (Always)", flop.Dec.ToString());
            Assert.Equal("PairedB", ((Condition)flop.Conditions[0]).Attr.PropertyName);
            // Loading a name never saved gives an empty strategy instead of an error.
            Assert.Empty(Strategy.Load("missing").GetList(1));
        }

        [Fact]
        public void DecisionDescribesItselfAndPicksFromTheChoices()
        {
            Assert.Equal("Check and Fold (70% of the time) Check and Call (30% of the time)",
                new Decision((int)DecType.CheckAndFold, 70, (int)DecType.CheckAndCall, 30).ToString());

            // The second argument sets how far each type goes. CheckAndCall calls at 1 but folds
            // at 2, LeadTwo calls at 2 but folds at 3, and RaiseAndReraise still raises at 4.
            // CheckAndFold and CheckRaise check when nothing is owed, while None folds even then.
            Assert.Equal(Action.Fold, new Decision((int)DecType.CheckAndFold).Execute(FacingBet, 1));
            Assert.Equal(Action.Check, new Decision((int)DecType.CheckAndFold).Execute(NoBet, 1));
            Assert.Equal(Action.Call, new Decision((int)DecType.CheckAndCall).Execute(FacingBet, 1));
            Assert.Equal(Action.Fold, new Decision((int)DecType.CheckAndCall).Execute(FacingBet, 2));
            Assert.Equal(Action.Call, new Decision((int)DecType.LeadTwo).Execute(FacingBet, 2));
            Assert.Equal(Action.Fold, new Decision((int)DecType.LeadTwo).Execute(FacingBet, 3));
            Assert.Equal(Action.Bet, new Decision((int)DecType.LeadOne).Execute(NoBet, 1));
            Assert.Equal(Action.Raise, new Decision((int)DecType.RaiseAndReraise).Execute(FacingBet, 4));
            Assert.Equal(Action.Check, new Decision((int)DecType.CheckRaise).Execute(NoBet, 1));
            Assert.Equal(Action.Fold, new Decision((int)DecType.None).Execute(NoBet, 1));
            // The second decision's share of the time: always, at 100.
            Assert.Equal(Action.Bet, new Decision((int)DecType.CheckAndFold, 0, (int)DecType.LeadOne, 100).Execute(NoBet, 1));
        }
    }
}
