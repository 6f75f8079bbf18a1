/*
 * Chooses a poker action from a preflop rank table keyed on seat position, then from simulated and
 * evaluated strength on later streets. DecideReal computes an index into the offered choices and
 * passes it with possible to LogAndReturn; its flop, turn and river rules are the same as
 * AgentManual's. CalcOdds fills the same inherited fields and BetterHands, but computes each
 * street only while its stored value is still 0. Preflop resets them all for the next hand.
 */
using System.Diagnostics;

namespace Holdem.Winner.Shared {
	/// <summary>
	/// Summary description for AgentOdds.
	/// </summary>
	public class AgentOdds : Agent {
		/// <summary>
		/// Stays true and is never reassigned here, so DecideReal reruns the flop and turn
		/// simulations on every call.
		/// </summary>
		private bool HW_VERSION = true;

		public AgentOdds(string name, double balance, bool log)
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

			if (stage == Stage.Preflop) {
				_flop = _turn = null;
				_flop_players = 0;
				_flop_curr = _flop_sim = 0;
				_turn_curr = _turn_sim = 0;
				_river = 0;
			
				_group = 0;
				// _rank and _group come back from EvalPocket and drive every preflop test below.
				_rank = _glob.EvalPocket(hole[0], hole[1], ref _group);

				// Seats 1 and 2 use an else-if chain, so the first match wins; any _rank up to 111
				// that is not listed earlier still gets CallButFoldIfRaise, and larger ranks keep
				// index 0.
				if (position == 1 || position == 2) {
					index = 0;
					if (_group == 1)
						index = RaiseAndReraise(choices);
					else if (_rank == 11 || _rank == 6 || _rank == 18 || _rank == 8
							|| _rank == 12 || _rank == 19 || _rank == 7 || hole[0] == hole[1]
							|| _rank == 24 || _rank == 30 || _rank == 28 || _rank == 32
							|| _rank == 33 || _rank == 34 || _rank == 39)
						index = CallAndCallRaise(choices, bet_level);
					else if (_rank <= 111)
						index = CallButFoldIfRaise(choices, bet_level);
				}
				// Seats 3 and 4 use separate ifs, so a later match replaces an earlier one: a
				// _group 1 hand whose _rank is also listed gets CallAndCallRaise, not
				// RaiseAndReraise.
				if (position == 3 || position == 4) {
					index = 0;
					if (_group == 1)
						index = RaiseAndReraise(choices);
					if (_rank == 11 || _rank == 6 || _rank == 18 || _rank == 12
							|| _rank == 19 || _rank == 7 || _rank == 8 || _rank == 9
							|| _rank == 14 || _rank == 13 || _rank == 15 || _rank == 16
							|| _rank == 10 || _rank == 17)
						index = CallAndCallRaise(choices, bet_level);
					if (_rank == 20 || _rank == 27 || _rank == 31 || _rank == 35)
						index = CallButFoldIfRaise(choices, bet_level);
				}
				// Seats 5 to 7 follow the same separate-if pattern, with a longer call list.
				if (position >= 5 && position < 8) {
					index = 0;
					if (_group == 1)
						index = RaiseAndReraise(choices);
					if (_rank == 11 || _rank == 6 || _rank == 18 || _rank == 8
							|| _rank == 7 || _rank == 9 || _rank == 14 || _rank == 22
							|| _rank == 13 || _rank == 15 || _rank == 16 || _rank == 23
							|| _rank == 10 || _rank == 17 || _rank == 21 || _rank == 12
							|| _rank == 19 || _rank == 24 || _rank == 30 || _rank == 28
							|| _rank == 32 || _rank == 33 || _rank == 34 || _rank == 39)
						index = CallAndCallRaise(choices, bet_level);
					if (_rank == 20 || _rank == 27 || _rank == 31 || _rank == 35)
						index = CallButFoldIfRaise(choices, bet_level);
				}
				// Seat 8 and beyond use an else-if chain; CallWithFewPeople gets callers_before +
				// 1, while CallWithFourPeople gets callers_before. A position below 1 matches no
				// block and keeps index 0.
				if (position >= 8) {
					index = 0;
					if (_group == 1)
						index = RaiseAndReraise(choices);
					else if (_rank == 11 || _rank == 6 || _rank == 18 || _rank == 8
							|| _rank == 7 || _rank == 9 || _rank == 14 || _rank == 22
							|| _rank == 13 || _rank == 15 || _rank == 16 || _rank == 23
							|| _rank == 10 || _rank == 17 || _rank == 21 || _rank == 12
							|| _rank == 19 || _rank == 24 || _rank == 30 || _rank == 28
							|| _rank == 32 || _rank == 33 || _rank == 34 || _rank == 39)
						index = CallAndCallRaise(choices, bet_level);
					else if (hole[0] == hole[1] || _rank == 37 || _rank == 25 || _rank == 26
							|| _rank == 38 || _rank == 40 || _rank == 48 || _rank == 54
							|| _rank == 56 || _rank == 63 || _rank == 65)
						index = CallWithFourPeople(choices, bet_level, callers_before);
					else if (_rank == 45 || _rank == 49 || _rank == 81 || _rank == 102
							|| _rank == 113 || _rank == 117 || _rank == 42 || _rank == 76
							|| _rank == 91 || _rank == 101 || _rank == 104 || _rank == 109)
						index = CallWithFewPeople(choices, bet_level, callers_before + 1);
					else if (_rank == 20 || _rank == 27 || _rank == 31 || _rank == 35)
						index = CallButFoldIfRaise(choices, bet_level);
				}
			}
			else if (stage == Stage.Flop) {
				// Kept for the turn and river, which reuse this count.
				_flop_players = callers_before + players_after;
				if (_flop_sim == 0 || HW_VERSION) {
					_flop = new Flop(board[0], board[1], board[2], hole[0], hole[1]);
					_flop.RunSimulation(callers_before + players_after, ref _flop_sim);
					_glob.Players = _flop_players;
					_flop_curr = _glob.EvalFlop(board[0], board[1], board[2], hole[0], hole[1], 90);
				}
				if (choices[1] == Action.Call) {
					// With possible above 2.3 and _flop_sim above 55 the last choice is taken,
					// with possible above 1.05 the second, and otherwise the first.
					possible = _flop_sim / 100 * (potsize / bet_cost[1]);
					if (possible > 2.3 && _flop_sim > 55)
						index = choices.Length-1;
					else if (possible > 1.05)
						index = 1;
				}
				else {
					// With no bet to face, a simulated figure above 35 or any top pair takes the
					// last choice, and anything else takes the one before it.
					if (_flop_sim > 35 || _flop.TopPair() != Values.Nothing) index = choices.Length-1;
					else index = choices.Length-2;
				}
			}
			else if (stage == Stage.Turn) {
				if (_turn_sim == 0 || HW_VERSION) {
					_turn = new Turn(board[0], board[1], board[2], board[3], hole[0], hole[1]);
					// _flop_players is 0 here if the hand skipped a flop decision after the
					// preflop reset.
					_turn.RunSimulation(_flop_players, ref _turn_sim);
					_glob.Players = _flop_players;
					_turn_curr = _glob.EvalTurn(board[0], board[1], board[2], board[3], hole[0], hole[1], 90);
				}
				if (choices[1] == Action.Call) {
					possible = _turn_sim / 100 * (potsize / bet_cost[1]);
					// The tiers are tried in turn: a simulated figure over 80, then good pot odds
					// together with a figure over 55, then possible above 0.97 for index 1.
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
				// Example: facing a bet with _river at 0.5 gives index 1, since 0.5 clears 0.45
				// but not 0.9.
				if (choices[1] == Action.Call) {// Opponent bets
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
		/// Call this after the street's board is dealt; the zero checks mean a second call on the
		/// same street keeps the first figures.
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
				// Once DecideReal has filled _flop_sim on this street, this block is skipped and
				// BetterHands keeps its old value; a simulation that yields 0 leaves the guard
				// open.
				if (_flop_sim == 0) {
					_glob.better_hands.Reset();
					_flop = new Flop(board[0], board[1], board[2], hole[0], hole[1]);
					_flop.RunSimulation(callers_before + players_after, ref _flop_sim);
					_glob.Players = _flop_players;
					_flop_curr = _glob.EvalFlop(board[0], board[1], board[2], hole[0], hole[1], 90);
					BetterHands = _glob.better_hands.Process();
				}
			}
			else if (stage == Stage.Turn) {
				if (_turn_sim == 0) {
					_glob.better_hands.Reset();
					_turn = new Turn(board[0], board[1], board[2], board[3], hole[0], hole[1]);
					// The turn simulation uses the flop player count, not the arguments passed
					// now.
					_turn.RunSimulation(_flop_players, ref _turn_sim);
					_glob.Players = _flop_players;
					_turn_curr = _glob.EvalTurn(board[0], board[1], board[2], board[3], hole[0], hole[1], 90);
					BetterHands = _glob.better_hands.Process();
				}
			}
			else if (stage == Stage.River) {
				// _rriver is built only inside this guard, so it is set once per hand unless
				// _river evaluates to 0.
				if (_river == 0) {
					_glob.better_hands.Reset();
					Hand hand = null;
					_glob.Players = _flop_players;
					_river = _glob.EvalRiver(board[0], board[1], board[2], board[3], board[4], hole[0], hole[1],
						ref hand, true, 90);
					_rriver = new River(board[0], board[1], board[2], board[3], board[4], hole[0], hole[1]);
					BetterHands = _glob.better_hands.Process();
				}
			}
		}	// CalcOdds()

		#endregion	// Methods
	}	// class AgentOdds
}
