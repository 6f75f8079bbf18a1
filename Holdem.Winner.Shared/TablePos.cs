/*
 * Maps a seat number to a Position category for six- and ten-seat tables; the instance Pos value
 * is separate storage that the static mapping does not use.
 */
namespace Holdem.Winner.Shared
{
	public class TablePos
	{
		private int	_pos;

		/// <summary>
		/// Seat of this position.
		/// </summary>
		public int	Pos 
		{
			get 
			{
				return _pos;
			}	
			set 
			{
				_pos = value;
			}
		}

		/// <summary>
		/// Default constructor, no type assigned.
		/// </summary>
		public TablePos()
		{
		}

		/// <summary>
		/// Returns a Position type according to this seat
		/// position. This function assumes a 10 or 6 seat
		/// table, otherwise it returns a NA position type.
		/// </summary>
		public static Position PosType(int pos, int table_size)
		{
			// Tests run in order, so at six seats any pos other than 1 or 2 that is at most 4,
			// including 0 or negatives, is MID; above 4 is LATE.
			if (table_size == 6) 
			{
				if (pos == 1) { return Position.SB; }
				if (pos == 2) { return Position.BB; }
				if (pos <= 4) { return Position.MID; }
				return Position.LATE;
			}	
			// At ten seats 3-4 are EARLY, 5-7 MID and above 7 LATE; any other table size gives NA.
			if (table_size == 10) 
			{
				if (pos == 1) { return Position.SB; }
				if (pos == 2) { return Position.BB; }
				if (pos <= 4) { return Position.EARLY; }
				if (pos <= 7) { return Position.MID; }
				return Position.LATE;
			}
			return Position.NA;
		}
	}
}
