/*
 * The other part of Flop: how many board cards share one suit. Turn and River count their fourth
 * and fifth board cards too.
 */
namespace Holdem.Winner.Shared
{
	public partial class Flop
	{
		/// <summary>
		/// Largest number of the three board cards that share one suit, from 1 to 3.
		/// </summary>
		public virtual int SameSuit()
		{
			return SameSuit(new Card[] {b1, b2, b3});
		}

		protected int SameSuit(Card[] board)
		{
			int best = 0;
			foreach (Card c in board)
			{
				int count = 0;
				foreach (Card d in board)
				{
					if (d.Suit == c.Suit)
					{
						count++;
					}
				}
				if (count > best)
				{
					best = count;
				}
			}
			return best;
		}
	}
}
