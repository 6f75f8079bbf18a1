/*
 * Models an automated player: a name, a bankroll, counts of games, flops seen and pots won, plus
 * pocket and board analysis fields that subclasses fill in. The constructor can open an
 * append-mode log file named for the day of the year under SystemSettings.THE_PATH. Strategy
 * helpers such as BetAndCall or RaiseIfNoRaise turn the current bet level into an index into the
 * choices array. In that array index 0 folds, 1 calls or checks, and the last entry bets or
 * raises. LogAndReturn takes that index, charges its cost to Money, writes one comma-separated
 * line to the log and returns the chosen Action. Decide and DecideReal instead pick an index at
 * random.
 */
using System;
using System.Collections;
using System.IO;

namespace Holdem.Winner.Shared
{
 	public class Agent
	{
		public Agent(string name, double balance, bool open_log)
		{
			_name = name;
			_money = balance;
			_flops_seen = _pots_won = _games_played = 0;

			// Open a log file
			if (open_log)
			{
				DateTime today = DateTime.Today;
				// The file name joins the path, the agent name and the day number, so an agent
				// called P on day 45 writes P45.log. If that file already exists the name becomes
				// P451.log, and the writer appends to it rather than overwriting it.
				string log_Filename = SystemSettings.THE_PATH + name + today.DayOfYear + ".log";
				if (File.Exists(log_Filename))
					log_Filename = log_Filename.Replace(".log", "1.log");
				_mylog = new StreamWriter(log_Filename, true);
			}
			else
				this._mylog = null;
		}

		#region Public properties
		public string Name
		{
			get {return _name;}
			set {_name = value;}
		}
		public double Money
		{
			get{return _money;}
			set{_money = value;}
		}
		public double FlopsSeen
		{
			get{return _flops_seen;}
			set{_flops_seen = value;}
		}
		public double PotsWon
		{
			get{return _pots_won;}
			set{_pots_won = value;}
		}
		public double GamesPlayed
		{
			get{return _games_played;}
			set{_games_played = value;}
		}
		public Card[]			Pocket
		{
			get		{	return _pocket;	}
			set{	_pocket = value;}
		}
		public Flop				flop
		{
			get	{	return _flop;	}
		}
		public Turn				turn
		{
			get {	return _turn;	}
		}
		public River			RiverR
		{
			get	{	return _rriver;	}
		}
		public bool				TheNuts()
		{
			return this._glob.Nuts;
		}
		public int				PocketRank
		{
			get{return _rank;}
		}
		public int				PocketGroup
		{
			get {return _group;}
		}
		public double				FlopCurr
		{
			get{return _flop_curr;}
		}
		public double				FlopSim
		{
			get{return _flop_sim;}
		}
		public double				TurnCurr
		{
			get{return _turn_curr;}
		}
		public double				TurnSim
		{
			get{return _turn_sim;}
		}
		public double				River
		{
			get{return _river;}
		}
		#endregion

		#region Game Wise
		/// <summary>
		/// This is the fraction of recorded games in which a flop was seen, e.g. 6 flops in 20
		/// games gives 0.3. Before any game is recorded it returns 0.45 rather than dividing by
		/// zero.
		/// </summary>
		public float FlopPct()
		{
			if (_games_played > 0)
				return (float)(_flops_seen / _games_played);
			return 0.45f;
		}

		/// <summary>
		/// Returns 0 when no game is recorded, so there is never a division by zero.
		/// </summary>
		public float WinPct()
		{
			if (_games_played > 0)
				return (float)(_pots_won / _games_played);
			return 0;
		}
		
		/// <summary>
		/// Credits the whole pot to Money and counts the win; GamesPlayed is not changed here.
		/// </summary>
		public void YouWin(string game, double potsize, string hand)
		{
			_money += potsize;
			_pots_won ++;
		}
		#endregion
 
		#region Public Strategies
		/// <summary>
		/// Picks an index uniformly at random. The Random is static with a fixed seed, so all
		/// agents share one sequence, and the same order of calls repeats the same picks.
		/// </summary>
		public Action Decide(Action[] choices, PlayerInfo p)
		{
			int myChoice = _myGen.Next(choices.Length);
			return choices[myChoice];
		}

		public virtual Action DecideReal(Action[] choices, Stage stage, Card[] hole,
			Card[] board, float bet_level, float prior_level, double[] bet_cost,
			double potsize, int position, int callers_before, int players_after, string game_code, string history)
		{
			int myChoice = _myGen.Next(choices.Length);

			// Take care of check_fold situation
			if ((myChoice == 0) && (choices[1] == Action.Check))
				myChoice = 1;

			return choices[myChoice];
		}

		/// <summary>
		/// All the strategy helpers read choices[1], so choices needs at least two entries. With a
		/// Call on offer, only a level of exactly 1 calls; any other level folds with 0. Without a
		/// Call on offer, index 1 is returned.
		/// </summary>
		public int BetAndCall(Action[] choices, float level)
		{
			if (choices[1] == Action.Call)
			{
				if (level == 1)
					return 1;
				else
					return 0;
			}
			else
				return 1;
		}

		/// <summary>
		/// Facing a call, this works like BetAndCall. With nothing to call, it returns the last
		/// index when fewer than two players are left (players_left 1 gives choices.Length - 1) and
		/// 1 otherwise.
		/// </summary>
		public int CheckAndCall(Action[] choices, float level, int players_left)
		{
			if (choices[1] == Action.Call)
			{
				if (level == 1)
					return 1;
				else
					return 0;
			}
			else
			{
				if (players_left < 2)
					return choices.Length - 1;
				else
					return 1;
			}
		}

		// Raise if not raised; call a single raise; fold if raised more
		public int RaiseIfNoRaise(Action[] choices, float level)
		{
			// With a Call on offer: level 3 folds, level 2 calls, and level 1 or below raises.
			if (choices[1] == Action.Call)
			{
				if (level > 2)
					return 0;
				else if (level > 1)
					return 1;
				else
					return choices.Length - 1;
			}
			else
				return choices.Length - 1;
		}

		// Call and Call Raise
		public int CallAndCallRaise(Action[] choices, float level)
		{
			// Only a level above 3 folds: 3 still calls and 3.5 folds. With no Call on offer it
			// takes the last index.
			if (choices[1] == Action.Call)
			{
				if (level > 3)
					return 0;
				else
					return 1;
			}
			else
				return choices.Length - 1;
		}

		// Call with 4 or more callers if not raised; fold otherwise
		public int CallWithFourPeople(Action[] choices, float level, int callers)
		{
			// The default of 1 means the agent checks when index 1 is not a Call. Level 1 with 4
			// callers calls; level 1 with 3 callers folds.
			int myChoice = 1;
			if (choices[1] == Action.Call)
			{
				if ((level < 2) && (callers >= 4))
					myChoice = 1;
				else
					myChoice = 0;
			}
			return myChoice;
		}

		// Call only if not raised (call_level > 2)
		public int CallButFoldIfRaise(Action[] choices, float level)
		{
			int mychoice = 1;
			if (choices[1] == Action.Call)
			{
				// Level 1.5 calls; level 2 or more folds.
				if (level < 2)
					mychoice = 1;
				else
					mychoice = 0;
			}
			return mychoice;
		}

		// Call only if not raised and less then 4 players
		public int CallWithFewPeople(Action[] choices, float level, int active)
		{
			int mychoice = 1;
			if (choices[1] == Action.Call)
			{
				// Level 1 with 3 active players calls; 4 active players or a level of 2 folds.
				if ((level < 2) && (active<4))
					mychoice = 1;
				else
					mychoice = 0;
			}
			return mychoice;
		}

		// Always Raise
		public int RaiseAndReraise(Action[] choices)
		{
			return choices.Length - 1;
		}

		// Log and return!
		public Action LogAndReturn(int mychoice, Action[] choices, Stage stage, Card[] hole, Card[] board,
			float bet_level, float prior_level, double[] bet_cost, double potsize, int position,
			int callers_before, int players_after, string game_code, double acceptable)
		{
			// Morover, mychoice is never check fold but check call!
			if ((mychoice == 0) && (choices[1] == Action.Check))
				mychoice = 1;

			// Update my money
			this.Money -= bet_cost[mychoice];

			// Write a line in explanation...
			string ln = game_code + ", ";
			// Columns follow a fixed order: game code, time, stage, both hole cards, five board
			// slots, bet data, pot, player counts, the analysis fields, acceptable, position,
			// chosen action, its cost and the balance after paying it. Changing the order shifts
			// every later column of the log, and hole must hold two cards.
			ln += String.Format("{0}:{1}:{2}, ",
				DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
			ln += stage + ", ";
			ln += hole[0].AsString() + ", " + hole[1].AsString() + ", ";
			// Five board columns are always written. A null board or a slot equal to Card.NoCard
			// (compared by rank only) leaves a blank column, so every line has the same width.
			for (int z = 0; z < 5; z++)
				if ((board != null) && (board[z] != Card.NoCard))
					ln += board[z].AsString() + ", ";
				else
					ln += " , ";
			ln += bet_level + ", ";
			ln += String.Join(" ", bet_cost) + ", ";
			ln += potsize + ", ";
			ln += callers_before + ", ";
			ln += players_after + ", ";
			ln += _flop_players + ", ";
			ln += _flop_curr + ", ";
			ln += _flop_sim + ", ";
			ln += _turn_curr + ", ";
			ln += _turn_sim + ", ";
			ln += _river + ", ";
			ln += acceptable + ", ";
			ln += position + ", ";
			ln += choices[mychoice] + ", ";
			ln += bet_cost[mychoice] + ", ";
			ln += Money.ToString();
			if (this._mylog != null)
			{
				_mylog.WriteLine(ln);
				// Flushing after each line keeps the log complete even if the writer is never
				// closed.
				_mylog.Flush();
			}

			// Register decision and return choice.
			return choices[mychoice];
		}

		#endregion

		#region Miscellaneous Private variables
		// Vital info
		private string _name;
		private double _money; 
		private double _flops_seen;
		/// <summary>
		/// These counts are protected so derived agents can update them; FlopPct and WinPct divide
		/// by _games_played.
		/// </summary>
		protected double _pots_won, _games_played;

		// Information about my pocket
		protected int _flop_players;
		protected Card[] _pocket = null;
		protected Flop _flop = null;
		protected Turn _turn = null;
		protected River _rriver = null;
		protected short _group;

		// Out Globals object
		protected Globals _glob = new Globals();
		public ArrayList BetterHands = null;

		// LOGGING!
		protected StreamWriter _mylog;

		// Additional info
		protected int _rank = 0;
		/// <summary>
		/// These analysis values go into every log line. They stay 0 unless a derived agent sets
		/// them.
		/// </summary>
		protected double _flop_curr = 0,
			_flop_sim = 0, _turn_curr = 0, _turn_sim = 0, _river = 0;

		// Random hand gen
		private static Random _myGen = new Random(9503);

		#endregion
	}
}
