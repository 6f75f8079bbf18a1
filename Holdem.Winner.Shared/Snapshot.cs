/*
 * The game figures of one decision, read by name through reflection by the Game attributes of
 * Domain. All are whole numbers, as the rule editor offers them and AgentRules compares them.
 */
namespace Holdem.Winner.Shared
{
	public class Snapshot
	{
		private int _potsize;
		private int _position;
		private int _callers_before;
		private int _players_after;
		private int _bet_level;
		private int _rank;
		private int _simul;

		public Snapshot( double potsize, int position, int callers_before, int players_after, float bet_level )
		{
			_potsize		= (int) potsize;
			_position		= position;
			_callers_before	= callers_before;
			_players_after	= players_after;
			_bet_level		= (int) bet_level;
		}
		public int PotSize
		{
			get
			{
				return _potsize;
			}
		}
		public int Position
		{
			get
			{
				return _position;
			}
		}
		/// <summary>
		/// Current hand rank in percent; AgentRules sets it on the flop and turn.
		/// </summary>
		public int Rank
		{
			get
			{
				return _rank;
			}
			set
			{
				_rank = value;
			}
		}
		/// <summary>
		/// Simulated chance to win in percent; AgentRules sets it on the flop and turn.
		/// </summary>
		public int Simul
		{
			get
			{
				return _simul;
			}
			set
			{
				_simul = value;
			}
		}
		public int CallersBefore
		{
			get
			{
				return _callers_before;
			}
		}
		public int PlayersAfter
		{
			get
			{
				return _players_after;
			}
		}
		/// <summary>
		/// Players in the hand, this one included.
		/// </summary>
		public int Active
		{
			get
			{
				return _callers_before + _players_after + 1;
			}
		}
		public int BetLevel
		{
			get
			{
				return _bet_level;
			}
		}
	}
}
