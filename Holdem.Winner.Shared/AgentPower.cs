
/*
 * Chooses a poker action for one betting round by returning an index into the offered choices,
 * where 0 folds, 1 checks or calls and higher indices bet or raise. Preflop uses a pocket rating
 * from the shared evaluator and the seat position to pick one of the inherited betting helpers.
 * Flop and turn run a simulation once per hand, cache it in fields, and combine made-hand checks
 * with a pot-odds style test. The river asks the evaluator for a strength value and compares it
 * with fixed thresholds. Every path ends in LogAndReturn with the chosen index.
 */
namespace Holdem.Winner.Shared
{
    public class AgentPower : Agent
    {
        public AgentPower(string name, double balance) : base(name, balance, true) { }

        public override Action DecideReal(Action[] choices, Stage stage, Card[] hole, Card[] board,
           float bet_level, float prior_level, double[] bet_cost, double potsize,
            int position, int callers_before, int players_after, string game_code, string history)
        {
            // 0 fold, 1 check/call, 2 reraise/bet

            int action = 0;
            // Only the flop and turn value-bet branches set this; preflop and river pass 0 to
            // LogAndReturn.
            double win_money = 0;

            // PREFLOP
            if (stage == Stage.Preflop)
            {
                // Preflop clears the per-hand cache so the flop and turn simulations run fresh for
                // the new hand, since they only run while their result is 0.
                _flop = _turn = null;
                _flop_players = 0;
                _flop_curr = _flop_sim = 0;
                _turn_curr = _turn_sim = 0;
                _river = 0;

                short suitness = -1;
                // EvalPocket returns a rating code that the lists below test, and sets suitness
                // through the ref argument; a suitness of 1 always leads to RaiseAndReraise.
                int a = _glob.EvalPocket(hole[0], hole[1], ref suitness);

                // Each position block sets action to 0 first, so a hand that matches no list in
                // its block folds; a position below 1 keeps the initial 0.
                if (position == 1 || position == 2)
                {
                    action = 0;
                    if (suitness == 1)
                    {
                        action = RaiseAndReraise(choices);
                    }
                    else if (a == 11 || a == 6 || a == 18 || a == 8 || a == 12 || a == 19 ||
                     a == 7 || hole[0] == hole[1] || a == 12 || a == 19 || a == 24 || a == 30 ||
                     a == 28 || a == 32 || a == 33 || a == 34 || a == 39)
                    {
                        action = CallAndCallRaise(choices, bet_level);
                    }
                    else if (a <= 61)
                    {
                        action = CallButFoldIfRaise(choices, bet_level);
                    }
                }

                // Unlike the first block, these tests are separate ifs, so a later matching list
                // overwrites the raise chosen for suitness 1.
                if (position == 3 || position == 4) // first half
                {
                    action = 0;
                    if (suitness == 1)
                    {
                        action = RaiseAndReraise(choices);
                    }
                    if (a == 11 || a == 6 || a == 18 || a == 12 || a == 19 ||
                     a == 7 || a == 8 || a == 9 || a == 14 || a == 13 || a == 15 ||
                     a == 16 || a == 10 || a == 17)
                    {
                        action = CallAndCallRaise(choices, bet_level);
                    }
                    if (a == 20 || a == 27 || a == 31 || a == 35)
                    {
                        action = CallButFoldIfRaise(choices, bet_level);
                    }
                }

                // Positions 5 to 7 use a wider call list than 3 and 4, and the same override order
                // as the block above.
                if (position >= 5 && position < 8) // second half
                {
                    action = 0;
                    if (suitness == 1)
                    {
                        action = RaiseAndReraise(choices);
                    }
                    if (a == 11 || a == 6 || a == 18 || a == 8 || a == 7 ||
                     a == 9 || a == 14 || a == 22 || a == 13 || a == 15 || a == 16 ||
                     a == 23 || a == 10 || a == 17 || a == 21 || a == 12 || a == 19 || 
                     a == 24 || a == 30 || a == 28 || a == 32 || a == 33 || a == 34 || a == 39)
                    {
                        action = CallAndCallRaise(choices, bet_level);
                    }
                    if (a == 20 || a == 27 || a == 31 || a == 35)
                    {
                        action = CallButFoldIfRaise(choices, bet_level);
                    }
                }

                // The last seats test an else-if chain, so the first matching list wins, and they
                // add two extra lists whose helpers also take the number of callers.
                if (position >= 8) // final two spots
                {
                    action = 0;
                    if (suitness == 1)
                    {
                        action = RaiseAndReraise(choices);
                    }
                    else if (a == 11 || a == 6 || a == 18 || a == 8 || a == 7 ||
                     a == 9 || a == 14 || a == 22 || a == 13 || a == 15 || a == 16 ||
                     a == 23 || a == 10 || a == 17 || a == 21 || a == 12 || a == 19 ||
                     a == 24 || a == 30 || a == 28 || a == 32 || a == 33 || a == 34 || a == 39)
                    {
                        action = CallAndCallRaise(choices, bet_level);
                    }
                    else if (hole[0] == hole[1] || a == 37 ||
                    a == 25 || a == 26 || a == 38 || a == 40 || a == 48 ||
                    a == 54 || a == 56 || a == 63 || a == 65)
                    {
                        action = CallWithFourPeople(choices, bet_level, callers_before);
                    }
                    else if (a == 45 || a == 49 || a == 81 || a == 102 || a == 113 || a == 117 ||
                    a == 42 || a == 76 || a == 91 || a == 101 || a == 104 || a == 109)
                    {
                        // This helper gets callers_before plus one, counting this agent among the
                        // callers, whereas CallWithFourPeople gets the raw count.
                        action = CallWithFewPeople(choices, bet_level, callers_before + 1);
                    }
                    else if (a == 20 || a == 27 || a == 31 || a == 35)
                    {
                        action = CallButFoldIfRaise(choices, bet_level);
                    }
                }
            }

            // FLOP
            if (stage == Stage.Flop)
            {
                // Stored on every flop decision, it is reused as the opponent count for the turn
                // simulation.
                _flop_players = callers_before + players_after; // new EV

                // _flop_sim is zero until the simulation fills it through the ref argument, so
                // later flop decisions in the same hand reuse the cached Flop and result.
                if (_flop_sim == 0)
                {
                    _flop = new Flop(board[0], board[1], board[2], hole[0], hole[1]);
                    _flop.RunSimulation(callers_before + players_after, ref _flop_sim);
                }

                Values tp = _flop.TopPair();

                // The else-if chain takes the first made hand found, in the order set, trips, two
                // pairs, high top pair or overpair, low top pair.
                if (_flop.Set() != Values.Nothing) //(if we have a set, raise and reraise)
                {
                    action = RaiseAndReraise(choices);
                }
                else if (_flop.Trips() != Values.Nothing) // just want to bet it, unless more than one other person and raise is made 
                {
                    action = RaiseIfNoRaise(choices, bet_level);
                }
                else if (_flop.TwoPairs()) // two pairs we want to raise or reraise
                {
                    action = RaiseAndReraise(choices);
                }
                else if (tp > Values.Eight || _flop.OverPair()) // top pair greater than eight should be bet
                {
                    action = RaiseIfNoRaise(choices, bet_level);
                }
                else if (tp > 0 && tp < Values.Eight) // top pair less than eight we should call
                {
                    action = BetAndCall(choices, bet_level);
                }
                else if (choices[1] == Action.Call) // Value Bettors 

                {
                    // Scales the pot by the simulation result read as a percentage and divides by
                    // the call cost in bet_cost[1], so larger values mean the call pays more
                    // relative to its price.
                    win_money = (_flop_sim / 100) * potsize / bet_cost[1];

                    // A strong ratio with more than 55 picks the last choice; a weaker ratio above
                    // 0.85 calls only while bet_level is under 3, and otherwise action stays 0 and
                    // the hand folds.
                    if (win_money > 2 && _flop_sim > 55)
                    {
                        action = choices.Length - 1;
                    }
                    else if (win_money > .85 && bet_level < 3)
                    {
                        action = 1;
                    }
                }
                else if (_flop_sim > 35 || _flop.TopPair() != Values.Nothing)
                {
                    // With no call on offer, a result above 35 or any top pair takes the last
                    // choice, otherwise the second to last.
                    action = choices.Length - 1;
                }
                else
                {
                    action = choices.Length - 2; // default is to call
                }
            }

            //TURN
            if (stage == Stage.Turn)
            {
                // Built once per hand like the flop; it runs against the opponent count stored on
                // the flop, not the current callers_before and players_after.
                if (_turn_sim == 0)
                {
                    _turn = new Turn(board[0], board[1], board[2], board[3], hole[0], hole[1]); // we add in 4th card as [3]
                    _turn.RunSimulation(_flop_players, ref _turn_sim);
                }

                Values tp = ((Flop)_turn).TopPair(); // initialize top pair to flop.top pair

                // These checks are separate ifs, so a later match overrides an earlier one; low
                // top pair, tested last, wins over a set.
                if (_turn.Set() != Values.Nothing)
                {
                    action = BetAndCall(choices, bet_level);
                }

                if (((Flop)_turn).Trips() != Values.Nothing) // here we only want to bet it if no one else is betting
                {
                    action = RaiseIfNoRaise(choices, bet_level);
                }

                if (_turn.TwoPairs()) // just want to bet it, unless more than one other person and raise is made 
                {
                    action = RaiseIfNoRaise(choices, bet_level);
                }

                if (tp > Values.Eight || ((Flop)_turn).OverPair()) // here we only want to bet it if no one else is betting, unless we want to raise and reraise
                {
                    action = BetAndCall(choices, bet_level);
                }

                if (tp > Values.Nothing && tp < Values.Eight) // bet and call otherwise
                {
                    action = CheckAndCall(choices, bet_level, players_after);
                }

                // This chain runs regardless of the made-hand checks above; outside the Call
                // case it always overwrites their choice.
                if (choices[1] == Action.Call) // Value Bettors on the turn
                {
                    win_money = (_turn_sim / 100) * potsize / bet_cost[1];

                    // When the call case meets neither threshold, the made-hand choice from above
                    // is kept; the call threshold here is 0.9 instead of the flop's 0.85.
                    if (win_money > 2 && _turn_sim > 55)
                    {
                        action = choices.Length - 1;
                    }
                    else if (win_money > .9 && bet_level < 3)
                    {
                        action = 1;
                    }
                    
                }
                else if (_turn_sim > 35)
                {
                    action = choices.Length - 1;
                }
                else
                {
                    action = choices.Length - 2; // default is to call
                }

            }

            // RIVER
            if (stage == Stage.River)
            {
                Hand besthand = null;
                // Set before EvalRiver so the evaluation counts every opponent, those still to act
                // too.
                _glob.Players = callers_before + players_after;

                // The result is compared with fractions below, so it is read on a 0 to 1 scale,
                // and besthand is filled through the ref argument.
                _river = _glob.EvalRiver(board[0], board[1], board[2], board[3], board[4], hole[0],
                    hole[1], ref besthand, true, 90); 

                // Facing a call, above 0.9 takes the last choice and above 0.45 calls; anything
                // lower folds with index 0.
                if (choices[1] == Action.Call) // Value Bettors
                {
                    if (_river > 0.9)
                    {
                        action = choices.Length - 1;
                    }
                    else if (_river > .45)
                    {
                        action = 1;
                    }

                }
                else if (_river > .75)
                {
                    action = choices.Length - 1;
                }
                else if (_river > .4)
                {
                    action = 1;
                }
            }

            // The chosen index and all inputs, plus win_money from the flop or turn, go to
            // LogAndReturn, which produces the returned Action.
            return LogAndReturn(action, choices, stage, hole, board, bet_level, prior_level, bet_cost, potsize,
             position, callers_before, players_after, game_code, win_money);

        }
    }
}
