/*
 * Chooses a poker action from simulated and evaluated hand strength, street by street, keeping the
 * per-hand figures in inherited fields so that the turn and river can reuse the player count
 * captured on the flop. DecideReal sets an index into the offered choices and passes it to
 * LogAndReturn. CalcOdds refreshes the same fields plus BetterHands without deciding. Preflop
 * clears every cached street value, so each hand starts from zero.
 */
using System.Diagnostics;

namespace Holdem.Winner.Shared {
	/// <summary>
	/// Summary description for AgentManual.
	/// </summary>
	public class AgentManual : Agent {
		/// <summary>
		/// Stays true and is never reassigned here, so the flop and turn simulations rerun on every
		/// DecideReal call.
		/// </summary>
		private bool HW_VERSION = true;

		public AgentManual(string name, double balance, bool log)
			: base(name, balance, log) {}

		#region Methods

		public override Action DecideReal(Action[] choices, Stage stage, Card[] hole, Card[] board,
				float bet_level, float prior_level,
				double[] bet_cost,
				double potsize, int position,
				int callers_before, int players_after, string game_code, string history) {
			int index = 0;	// choice[0]
			double possible = 0;	// Odds multiplier
			Hand hand;

			// Preflop only resets state and ranks the pocket; index stays 0, so the first choice
			// is returned.
			if (stage == Stage.Preflop) {
				_flop = _turn = null;
				_flop_players = 0;
				_flop_curr = _flop_sim = 0;
				_turn_curr = _turn_sim = 0;
				_river = 0;
			
				_group = 0;
				_rank = _glob.EvalPocket(hole[0], hole[1], ref _group);
			}
			else if (stage == Stage.Flop) {
				// Kept for the turn and river, which use it as the player count.
				_flop_players = callers_before + players_after;
				if (_flop_sim == 0 || HW_VERSION) {
					_flop = new Flop(board[0], board[1], board[2], hole[0], hole[1]);
					_flop.RunSimulation(callers_before + players_after, ref _flop_sim);
					_glob.Players = _flop_players;
					_flop_curr = _glob.EvalFlop(board[0], board[1], board[2], hole[0], hole[1], 90);
				}
				// Call in the second slot means there is a bet to face. When no test passes,
				// index stays 0, the first choice.
				if (choices[1] == Action.Call) {
					// Scales the pot-to-cost ratio by the simulated figure over 100; the last
					// choice needs possible above 2.3 and _flop_sim above 55.
					possible = _flop_sim / 100 * (potsize / bet_cost[1]);
					if (possible > 2.3 && _flop_sim > 55)
						index = choices.Length-1;
					else if (possible > 1.05)
						index = 1;
				}
				else {
					// With no bet to face, the last choice is taken on a simulated figure above 35
					// or any top pair, and the one before it otherwise.
					if (_flop_sim > 35 || _flop.TopPair() != Values.Nothing) index = choices.Length-1;
					else index = choices.Length-2;
				}
			}
			else if (stage == Stage.Turn) {
				if (_turn_sim == 0 || HW_VERSION) {
					_turn = new Turn(board[0], board[1], board[2], board[3], hole[0], hole[1]);
					// _flop_players is 0 here if no flop decision was made since the last preflop
					// reset.
					_turn.RunSimulation(_flop_players, ref _turn_sim);
					_glob.Players = _flop_players;
					_turn_curr = _glob.EvalTurn(board[0], board[1], board[2], board[3], hole[0], hole[1], 90);
				}
				if (choices[1] == Action.Call) {
					possible = _turn_sim / 100 * (potsize / bet_cost[1]);
					// Above 80 the simulated figure alone decides, before the pot odds are looked
					// at.
					if (_turn_sim > 80) index = RaiseAndReraise(choices);
					else if (possible > 2.1 && _turn_sim > 55)
						index = RaiseIfNoRaise(choices, bet_level);
					else if (possible > 0.97)
						index = 1;
				}
				else {
					if (_turn_sim > 35 || _turn.TopPair() != Values.Nothing) index = choices.Length-1;
					else index = choices.Length-2;
				}
			}
			else if (stage == Stage.River) {
				hand = null;
				_glob.Players = _flop_players;
				_river = _glob.EvalRiver(board[0], board[1], board[2], board[3], board[4], hole[0], hole[1],
					ref hand, true, 90);
				if (choices[1] == Action.Call) {// Opponent bets
					// Example: facing a bet with _river at 0.5 gives index 1, since 0.5 clears
					// 0.45 but not 0.9; at 0.45 or less index stays 0.
					if (_river > 0.9) index = choices.Length-1;
					else if (_river > 0.45) index = 1;
				}
				else {
					if (_river > 0.75) index = choices.Length-1;
					else if (_river > 0.4) index = 1;
				}
			}
			return LogAndReturn(index, choices, stage, hole, board,
				bet_level, prior_level, bet_cost,
				potsize, position, callers_before, players_after, game_code, possible);
		}	// DecideReal()

		/// <summary>
		/// Unlike DecideReal, this recomputes the street on every call and takes the turn and river
		/// player count from the current arguments.
		/// </summary>
		public void CalcOdds(Stage stage, Card[] hole, Card[] board, int position,
				int callers_before, int players_after) {
			_group = 0;
			_rank = _glob.EvalPocket(hole[0], hole[1], ref _group);
			if (stage == Stage.Preflop) {
				_flop = _turn = null;
				_flop_players = 0;
				_flop_curr = _flop_sim = 0;
				_turn_curr = _turn_sim = 0;
				_river = 0;
				return;
			}
			if (stage == Stage.Flop) {
				_flop_players = callers_before + players_after;
				// Reset comes before the simulation and evaluation, and Process comes after them;
				// new steps should keep that order.
				_glob.better_hands.Reset();
				_flop = new Flop(board[0], board[1], board[2], hole[0], hole[1]);
				_flop.RunSimulation(callers_before + players_after, ref _flop_sim);
				_glob.Players = _flop_players;
				_flop_curr = _glob.EvalFlop(board[0], board[1], board[2], hole[0], hole[1], 90);
				BetterHands = _glob.better_hands.Process();
			}
			else if (stage == Stage.Turn) {
				_glob.better_hands.Reset();
				_turn = new Turn(board[0], board[1], board[2], board[3], hole[0], hole[1]);
				_turn.RunSimulation(callers_before + players_after, ref _turn_sim);
				_glob.Players = callers_before + players_after;
				_turn_curr = _glob.EvalTurn(board[0], board[1], board[2], board[3], hole[0], hole[1], 90);
				BetterHands = _glob.better_hands.Process();
			}
			else if (stage == Stage.River) {
				_glob.better_hands.Reset();
				Hand hand = null;
				_glob.Players = callers_before + players_after;
				_river = _glob.EvalRiver(board[0], board[1], board[2], board[3], board[4], hole[0], hole[1],
					ref hand, true, 90);
				// The river is also kept as a River object in _rriver, which DecideReal never
				// builds.
				_rriver = new River(board[0], board[1], board[2], board[3], board[4], hole[0], hole[1]);
				BetterHands = _glob.better_hands.Process();
			}
		}	// CalcOdds()

		#endregion	// Methods
	}	// class AgentManual
}
