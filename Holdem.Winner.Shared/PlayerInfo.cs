/*
 * Holds one player's table data as plain read-write properties, with no checks or links between
 * them.
 */
namespace Holdem.Winner.Shared
{
	public class PlayerInfo
	{
		/// <summary>
		/// Seat starts at -1 and both Hole slots stay null until set; Level comes from the caller,
		/// Money starts at 0 and the player starts in game and not flopped.
		/// </summary>
		public PlayerInfo( string name, int pos, float level)
		{
			_name = name;
			_position = pos;

			_ingame = true;
			_flopped = false;
			_seat = -1;

			_level = level;
			_money = 0d;
		}

		/// <summary>
		/// Creates a new player, initializes its hole
		/// cards as well.
		/// </summary>
		public PlayerInfo(string name, int seat, int pos, Deck deck)
		{
			// Level starts at 0 here, and the hole cards come from two deck.GetACard calls, made
			// after the other fields are set.
			_name = name;
			_seat = seat;
			_position = pos;

			_ingame = true;
			_flopped = false;
			_level = 0.00f;
			_money = 0d;

			// _hole already holds a two-slot array from its field initializer, which runs before
			// this body.
			this.Hole[0] = deck.GetACard();
			this.Hole[1] = deck.GetACard();
		}

		/// <summary>
		/// Determines if a player is folded.
		/// </summary>
		public bool				InGame {
			get {
				return _ingame;
			}
			set {
				_ingame = value;
			}
		}

		/// <summary>
		///	Determines the power of this player, summarizing between
		/// 0.00 and 0.70, and corresponding directly to probabilities.
		/// </summary>
		public float			Level {
			get {
				return _level;
			}
			set {
				_level = value;
			}
		}

		/// <summary>
		/// Position of this player in the table.
		/// </summary>
		public int				Seat {
			get {
				return _seat;
			}
			set {
				_seat = value;
			}
		}
		
		/// <summary>
		/// This array of cards contains the player hole cards.
		/// Usually this array is set manually after the _human 
		/// player expresses its hand, for all the other players 
		/// it's set automatically when they are intialized.
		/// </summary>
		public Card []			Hole {
			get {
				return _hole;
			}
			set {
				// Replaces the whole array reference; the new array's length is not checked.
				_hole = value;
			}
		}

		/// <summary>
		/// Playing position of this player.
		/// </summary>
		public int				Position {
			get {
				return _position;
			}
			set {
				_position = value;
			}
		}

		/// <summary>
		///	Name of the player.
		/// </summary>
		public string			Name {
			get {
				return _name;
			}
			set {
				_name = value;
			}
		}

		public double			Money {
			get {
				return _money;
			}
			set {
				_money = value;
			}
		}


		public bool				Flopped {
			get {
				return _flopped;
			}
			set {
				_flopped = value;
			}
		}

		/* internals */
		private	bool				_ingame;
		private float				_level;
		private int					_seat;
		private int					_position;
		private string				_name;
		/// <summary>
		/// Always created with two slots, so the four-argument constructor can fill it directly.
		/// </summary>
		private Card []				_hole = new Card[2];
		private double				_money;
		private bool				_flopped;
	}
}
