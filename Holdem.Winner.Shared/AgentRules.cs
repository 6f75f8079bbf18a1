/*
 * Chooses an action by running a loaded rule set against the current hand. DecideReal builds
 * source objects: a Snapshot of table figures, and at the flop or turn a Flop or Turn object with
 * its simulated and evaluated strength. It then walks that stage's rules in order. EvalCondition
 * reads each condition's property by reflection from the source of matching type. The first rule
 * whose conditions all hold decides through its Dec, and Fold is returned otherwise.
 */
using System.Windows.Forms;
using System;
using System.Collections;
using System.Reflection;

namespace Holdem.Winner.Shared
{
    public class AgentRules : Agent
    {
        /// <summary>
        /// Loaded once in the constructor from the agent's name; only its _flop and _turn rule
        /// lists are read, in list order, so earlier rules take precedence.
        /// </summary>
        private Strategy _myStrategy;

        public AgentRules(string name, double balance)
            : base(name, balance, false)
        {
            _myStrategy = Strategy.Load(name);
        }

        // evaluates a condition and, if it holds, any condition attached to it
        private bool EvalCondition(Condition con, ArrayList sources)
        {
            Attribute   a = con.Attr;
            PropertyInfo prop = a.ObjectType.GetProperty(a.PropertyName);
            // A property name missing on the attribute's type makes the condition false, so its
            // rule cannot fire.
            if (prop == null)
            {
                MessageBox.Show("Property not found: " + a.PropertyName);
                return false;
            }
            Type    t = prop.PropertyType;
            Object  operand;

            if( t == typeof(Values) )
            {
                // The operand is completed with a "c" suffix into a card string, and only that
                // card's Value is compared.
                Card        c = new Card(con.Operand + "c");
                operand = c.Value;
            }
            else
            {
                // The operand text is converted to the property's type, so for GT the property
                // must be an int.
                operand = Convert.ChangeType(con.Operand, t);
            }

            // get the actual value from the source object
            Object val = null;
            // The last source whose runtime type equals ObjectType exactly is kept; a subclass
            // does not match, and with no match val stays null.
            foreach (Object o in sources)
            {
                if( o.GetType() == a.ObjectType)
                {
                    val = o;
                }
            }
            bool    b = false;

            // Any operator other than EQ and GT leaves b false.
            if (con.Operator == Operators.EQ)
            {
                b = operand.Equals(prop.GetValue(val, null));
            }
            else if (con.Operator == Operators.GT)
            {
                // This holds when the property is above the operand, as "BetLevel GT 2" reads.
                // Both unboxing casts need boxed ints.
                b = (int) prop.GetValue(val, null) > (int) operand;
            }

            // Attached conditions chain as a logical AND: each link is checked only while the
            // previous ones hold.
            if (b && con.Attached != null)
            {
                // recurse using the attached condition
                b = EvalCondition(con.Attached, sources);
            }
            return b;
        }

        public override Action DecideReal(
            Action[] choices, 
            Holdem.Winner.Shared.Stage stage, 
            Card[] hole, 
            Card[] board, 
            float bet_level,
            float prior_level,
            double[] bet_cost, 
            double potsize, 
            int position, 
            int callers_before, 
            int players_after,
            string game_code, 
            string history
        )
        {
            ArrayList   sources = new ArrayList();

            Snapshot    snap = new Snapshot(potsize, position, callers_before, players_after, bet_level);
            sources.Add(snap);

            // check each rule that applies to the appropriate hand stage in the strategy, 
            if (stage == Stage.Flop )
            {
                _flop = new Flop(board[0], board[1], board[2], hole[0], hole[1]);
                sources.Add(_flop);
                // The simulation result comes back through _flop_sim by ref; the player count is
                // callers_before plus players_after.
                _flop.RunSimulation(callers_before + players_after, ref _flop_sim);
                _glob.Players = callers_before + players_after;
                _flop_curr = _glob.EvalFlop(board[0], board[1], board[2], hole[0], hole[1], 90);
                // Scaled and truncated, so an evaluation of 0.734 gives Rank 73 for whole-number
                // comparisons.
                snap.Rank = (int)(_flop_curr * 100);
                snap.Simul = (int)_flop_sim;

                bool    bSkip = false;
                foreach (BaseRule r in _myStrategy._flop)
                {
                    bSkip = false;
                    // Every condition is still evaluated after one fails, so a crash message can
                    // appear for a rule already being skipped.
                    foreach (Condition c in r.Conditions)
                    {
                        try
                        {
                            if (!EvalCondition(c, sources))
                            {
                                bSkip = true;
                            }
                        }
                        catch (Exception)
                        {
                            // Any exception raised while evaluating is shown and counts as a
                            // failed condition, so the next rule is tried.
                            MessageBox.Show("CRASH: rule " + r.Name + " \nCondition: " + c.Attr.Description);
                            bSkip = true;
                        }
                    }
                    if (!bSkip)
                    {
                        MessageBox.Show("Firing: " + r.Description);
                        return r.Dec.Execute(choices, bet_level);
                    }
                }
            }
            else if (stage == Stage.Turn)
            {
                // Mirrors the flop branch with the fourth board card and the _turn rule list.
                _turn = new Turn(board[0], board[1], board[2], board[3], hole[0], hole[1]);
                sources.Add(_turn);
                _turn.RunSimulation(callers_before + players_after, ref _turn_sim);
                _glob.Players = callers_before + players_after;
                _turn_curr = _glob.EvalTurn(board[0], board[1], board[2], board[3], hole[0], hole[1], 90);
                snap.Rank = (int)(_turn_curr * 100);
                snap.Simul = (int)_turn_sim;

                bool bSkip = false;
                foreach (BaseRule r in _myStrategy._turn)
                {
                    bSkip = false;
                    foreach (Condition c in r.Conditions)
                    {
                        try
                        {
                            if (!EvalCondition(c, sources))
                            {
                                bSkip = true;
                            }
                        }
                        catch (Exception)
                        {
                            MessageBox.Show("CRASH: rule " + r.Name + " \nCondition: " + c.Attr.Description);
                            bSkip = true;
                        }
                    }
                    if (!bSkip)
                    {
                        MessageBox.Show("Firing: " + r.Description);
                        return r.Dec.Execute(choices, bet_level);
                    }
                }
            }
            

            // Reached at Preflop and River, which have no rule list here, and whenever no rule
            // fires.
            return Action.Fold;
        }
    }
}
