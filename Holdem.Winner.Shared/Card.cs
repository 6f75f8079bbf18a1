/*
 * Represents playing cards as a rank and a suit, with a key of 100 × (rank + 1) + suit, plus a
 * 52-card Deck that deals random cards without repeats. Cards can be built from indexes, from
 * enums, from two-character text such as "Ah", or from a number 0–51 through FromNumber, whose
 * order matches the Deck's array. Text and picture output share the NameToNumber and SuitToSymbol
 * tables. The == and != operators compare rank only, while Equals and Identical compare rank and
 * suit; the Deck's used list relies on Equals.
 */
using System;
using System.Collections;
using System.Drawing;

namespace Holdem.Winner.Shared
{
	#region Card Class
	public class Card
	{
		#region Constructors
		public Card()
		{
			Set(-1, -1);
		}

		public Card(int i, int j)
		{
			val = (Values) i;
			suit = (Suits) j;
			// For example, the Ace (12) of hearts (3) gives 100 × 13 + 3 = 1303, and the default
			// card, with rank and suit -1, gets key 0.
			key = 100 * (i+1) + j;
		}

		public Card(Values val, Suits suit)
		{
			this.val = val;
			this.suit = suit;
			key = 100 * (ValueI+1) + SuitI;
		}

		public Card(string s)
		{
			s = s.Trim();
			if (s.Length != 2)
			{
				val = Values.Nothing;
				suit = Suits.NoSuit;
				key = 100 * (ValueI+1) + SuitI;
				return;
			}

			// A digit is shifted down by 2, so "9h" gives Nine, and any other first character gives
			// Nothing. A suit letter other than c, s, h or d yields NoSuit.
			char v = s[0];
			if (v == 'A')		val = Values.Ace;
			else if (v == 'K')	val = Values.King;
			else if (v == 'Q')	val = Values.Queen;
			else if (v == 'J')	val = Values.Jack;
			else if (v == 'T')	val = Values.Ten;
			else if (char.IsDigit(v))	val = (Values) (Convert.ToInt16(s.Substring(0,1)) - 2);
			else				val = Values.Nothing;

			if (s[1] == 'c')
				suit = Suits.Club;
			else if (s[1] == 's')
				suit = Suits.Spade;
			else if (s[1] == 'h')
				suit = Suits.Heart;
			else if (s[1] == 'd')
				suit = Suits.Diamond;
			else
				suit = Suits.NoSuit;
			// The same key as the other constructors give, so equal cards hash alike.
			key = 100 * (ValueI+1) + SuitI;
		}
		#endregion

		#region Basic Info
		static public Card NoCard = new Card(Values.Nothing, Suits.NoSuit);
		/// <summary>
		/// This table is indexed by rank + 1, so rank -1 maps to "-1". Nothing (-10) falls outside it,
		/// which is why ToString prints any card of that rank as NA before reading the table.
		/// </summary>
		static public string[] NameToNumber = {"-1","2","3","4","5","6","7",
			"8","9","T","J","Q","K","A","?"};
		static public string[] SuitToSymbol = {"s","c","d","h"};

		public void Set(int v, int s)
		{
			this.Value = (Values)v;
			this.suit = (Suits)s;
			this.key = 100*(v+1)+s;
		}

		// Make a picture out of this card
		public Bitmap Picture(bool FourColor)
		{
			string bmpadd;
			if (FourColor && (this.suit == Suits.Club || this.suit == Suits.Diamond))
				bmpadd = "Bitmaps." + this.AsString() + "g.bmp";
			else
				bmpadd = "Bitmaps." + this.AsString() + ".bmp";
			// Loads an embedded resource named relative to Card's namespace. In four-colour mode,
			// clubs and diamonds use the file with a g suffix, e.g. Bitmaps.Kdg.bmp.
			return new Bitmap(this.GetType(), bmpadd);
		}
		#endregion

		#region Public Members
		public int ValueI
		{
			get {return (int)this.val;}
			set { val=(Values)value; key = 100 * (ValueI+1) + SuitI;}
		}
		public Values Value
		{
			get {return this.val;}
			set {val=value; key = 100 * (ValueI+1) + SuitI;}
		}
		public int SuitI
		{
			get {return (int)this.suit;}
			set { suit = (Suits)value; key = 100 * (ValueI+1) + SuitI;}
		}
		public Suits Suit
		{
			get {return this.suit;}
			set {suit = value; key = 100 * (ValueI+1) + SuitI;}
		}
		public int Key
		{
			get{return this.key;}
		}

		public string AsString()
		{
			return ToString();
		}
		public override string ToString()
		{
			// Because == compares rank only, any card whose rank is Nothing prints NA whatever its
			// suit.
			if (this == NoCard)
				return "NA";
			return NameToNumber[ValueI+1] + (suit == Suits.NoSuit ? "?" : SuitToSymbol[SuitI]);
		}

		public string AsNum()
		{
			return ToNum();
		}
		public string ToNum()
		{
			return NameToNumber[ValueI+1];
		}

		public string AsDesc()
		{
			return ToDesc();
		}
		public string ToDesc()
		{
			return this.val.ToString();
		}

		public static Card FromNumber(int k)
		{
			int a,b;
			// For example, k = 51 gives rank 12 and suit 3, the Ace of hearts. Anything outside
			// 0–51 gives NoCard.
			a = Math.DivRem(k, 4, out b);
			Card c = NoCard;
			if (a>=0 && a<=12 && b>=0 && b<=3)
				c = new Card(a, b);
			return c;
		}
		#endregion

		#region Comparison Operators
		public static bool operator > ( Card c1, Card c2 )
		{	return (c1.val > c2.val) || (c1.val == c2.val && c1.suit > c2.suit); }

		public static bool operator < ( Card c1, Card c2 )
		{	return (c1.val < c2.val) || (c1.val == c2.val && c1.suit < c2.suit); }

		/// <summary>
		/// Compares rank only, so Ah == As is true; Identical or Equals also match the suit.
		/// </summary>
		public static bool operator == ( Card c1, Card c2 )
		{	return (c1.val == c2.val); }

		public static bool operator != ( Card c1, Card c2 )
		{	return (c1.val != c2.val);	}

		public override int GetHashCode()
		{
			return (int)val ^ (int)suit ^ key;
		}

		public override bool Equals (object obj)
		{	return ((this.val == (obj as Card).val)
				&& (this.suit == (obj as Card).suit));	}

		public bool Identical(Card c2)
		{	return ((this.val == c2.val) && (this.suit == c2.suit));	}

		/// <summary>
		/// True only when this card is exactly one rank above c2, e.g. Kh over Qs. An Ace over a
		/// Deuce does not count.
		/// </summary>
		public bool Consecutive(Card c2)
		{	return ((this.val - c2.val)==1);	}
		#endregion

		#region Private Variables
		// THE REAL VARIABLES
		private Values val;
		private Suits suit;

		//UNIQUE ID
		private int key;
		#endregion
	}
	#endregion

	#region Deck Class
	public class Deck
	{
		public Deck()
		{
			_cards = new Card[52];
			// Proceed
			int v, s, pos = 0;
			// The array is filled rank-major, so a card sits at index 4 × rank + suit, the same
			// numbering FromNumber reads.
			for (v=0; v<13; v++)
				for (s=0; s<4; s++)
					_cards[pos++] = new Card(v, s);
			_used = new ArrayList();
			// With a fixed seed, every new Deck deals the same sequence for the same calls.
			_generator = new Random(551);
		}

		// Remove all cards from used list
		public void Reset()
		{
			_used.Clear();
		}

		public Card GetACard()
		{
			Card c;
			// Draws until it finds a card not in the used list, compared with Equals. At least one
			// of the 52 cards must be free, or this never returns.
			do
			{
				int v = _generator.Next(13);
				int s = _generator.Next(4);
				c = new Card(v, s);
			} while(_used.Contains(c));
			_used.Add(c);
			return c;
		}

		public void AddUsed(ArrayList range)
		{
			// Items that are not Cards are added as null.
			foreach(object o in range)
				_used.Add(o as Card);
		}

		public void Remove(Card c)
		{
			_used.Remove(c);
		}

		// Public getters, setters
		public Card[] Cards
		{
			get { return _cards; }
		}

		private Card[] _cards;
		private ArrayList _used;
		private Random _generator;
	}
	#endregion
}
