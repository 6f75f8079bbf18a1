/*
 * Helpers for hand evaluation. EntryPair records a two-card combination with an inclusion flag and
 * a duplicate count, and pairs are ordered by the first card's rank, then the second's.
 * ExtendedHand.Straight looks for a five-card straight among seven cards, and CreateWith builds a
 * Hand from five chosen indexes.
 */
namespace Holdem.Winner.Shared
{
	#region EntryPair Class
	public class EntryPair
	{
		private Card c1, c2;
		private bool included;
		private int dup_count;

		// Get/Set functions
		public Card Card1
		{
			get {return c1;}
			set { c1 = value;}
		}
		public Card Card2
		{
			get {return c2;}
			set {c2 = value;}
		}
		public bool Included
		{
			get {return included;}
			set {included = value;}
		}
		public int DupCount
		{
			get {return dup_count;}
			set {dup_count = value;}
		}

		// Constructors
		public EntryPair()
		{}

		// Constructors
		public EntryPair(Card a, Card b)
		{
			c1 = a;
			c2 = b;
			included = true;
			dup_count = 0;
		}

		// Operators
		public static bool operator > (EntryPair p1, EntryPair p2)
		{
			// When the first cards share a rank, the comparison falls through to the second cards,
			// because Card == looks at rank only.
			return p1.c1.Value > p2.c1.Value
				|| (p1.c1 == p2.c1 && p1.c2.Value>p2.c2.Value);
		}

		public static bool operator < (EntryPair p1, EntryPair p2)
		{
			return p1.c1.Value < p2.c1.Value
				|| (p1.c1 == p2.c1 && p1.c2.Value<p2.c2.Value);
		}
	}
	#endregion

	public class ExtendedHand
	{
		public ExtendedHand()
		{
		}

		public static Hand Straight(Card[] inp, bool[] eqs, int eqnum, ref bool found)
		{
			// Cards flagged in eqs are dropped and the rest are packed to the front, then padded
			// with NoCard, whose rank -10 makes any window reaching it wider than 4. The checks assume
			// the cards are sorted by rank from high to low. For example, A K Q J T 5 2 with no
			// flags gives arr[0] − arr[4] = 12 − 8 = 4, a straight. The last test catches the
			// wheel: an Ace first and a Five four places from the end.
			Card[] arr = new Card[7];
			int pos = 0;
			found = true;
			for (int i=0; i<7; i++)
				if (eqs[i] == false)
					arr[pos++] = inp[i];
			int rpos = pos;
			while (rpos <= 6)
				arr[rpos++] = Card.NoCard;
			if ((arr[0].Value - arr[4].Value) == 4)
				return new Hand(arr[0],arr[1], arr[2], arr[3], arr[4]);
			else if ((arr[1].Value - arr[5].Value) == 4)
				return new Hand(arr[5],arr[1], arr[2], arr[3], arr[4]);
			else if (eqnum==0 && (arr[2].Value - arr[6].Value) == 4)
				return new Hand(arr[5],arr[6], arr[2], arr[3], arr[4]);
			else if (arr[0].Value == Values.Ace && arr[pos-4].Value == Values.Five)
				return new Hand(arr[0],arr[pos-4], arr[pos-3], arr[pos-2], arr[pos-1]);
			found = false;
			return new Hand();
		}

		/// <summary>
		/// The best five of seven cards, as Globals.BestOfSeven finds them.
		/// </summary>
		public static Hand BestOfSeven(Card[] cards)
		{
			return Globals.BestOfSeven(cards[0], cards[1], cards[2], cards[3], cards[4], cards[5], cards[6]);
		}

		public static Hand CreateWith(Card[] cards, int n1, int n2, int n3, int n4, int n5)
		{
			return new Hand(cards[n1], cards[n2], cards[n3], cards[n4], cards[n5]);
		}
	}
}
