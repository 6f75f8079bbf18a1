/*
 * Immutable record of a pocket's key, rank and group, all set once in the constructor.
 */
namespace Holdem.Winner.Shared
{
	internal class Pocket
	{
		private string	 key;
		private short	 rank;
		private short	 group;

		public string Key {
			get {
				return key;
			}
		}
		public short Rank {
			get {
				return rank;
			}
		}
		public short Group {
			get {
				return group;
			}
		}
		/// <summary>
		/// The third argument becomes Group.
		/// </summary>
		public Pocket(string k, short rnk, short rec) {
			key   = k;
			rank  = rnk;
			group = rec;
		}
	}
}
