/*
 * Scores a five-card poker hand as one double and builds a text description of it. Set stores the
 * cards, Sort orders them high to low and fills eqs with which neighbours compare equal, and every
 * scoring method then reads only those sorted positions and flags, so Set must run before any
 * scoring call. Value tries the categories from straight flush down to high card and keeps the
 * first non-zero score. That score is a category number times 4096 plus a rank and kicker term
 * kept below 4096. Each non-Q method returns the same score as its Q twin and also writes descr,
 * which Description reads back.
 */
using System;
using Holdem.Winner.Shared;

namespace Holdem.Winner.Shared
{
	public class Hand
	{
		private const int HOLES         = 1326;
		/// <summary>
		/// Width of one category band; for rank indices below 16 every within-category term added
		/// below stays under it, so the multiple of BASE alone tells the category.
		/// </summary>
		private const double BASE       = 4096;
		public const double SF_VALUE    = 9 * BASE;
		public const double FK_VALUE    = 8 * BASE;
		public const double FH_VALUE    = 7 * BASE;
		public const double FL_VALUE    = 6 * BASE;
		public const double ST_VALUE    = 5 * BASE;
		public const double TK_VALUE    = 4 * BASE;
		public const double TP_VALUE    = 3 * BASE;
		public const double OP_VALUE    = 2 * BASE;
		public const double HC_VALUE    = 1 * BASE;
		
		/// <summary>
		/// Written only as a side effect of the non-Q scoring methods; it stays null until Value or
		/// one of them runs.
		/// </summary>
		private string  descr;

		/// <summary>
		/// Creates an instance of a Hand object.
		/// </summary>
		public Hand() {

		}

		/// <summary>
		/// Creates an instance of a Hand object from... cards.
		/// </summary>
		public Hand(Card c1, Card c2, Card c3, Card c4, Card c5) {
			// The bool result of Set, which flags a repeated card, is ignored here.
			Set(c1, c2, c3, c4, c5);
		}

		/// <summary>
		/// Construct a hand from a string representation
		/// like: "3,7,2,5,2,9,2,3,1,10"
		/// </summary>
		public Hand(string input) {
			// Expects ten comma-separated integers, read two at a time, each pair going to one
			// Card constructor in order; fewer than ten items throws IndexOutOfRangeException and
			// a non-number throws FormatException from int.Parse.
			string  [] sar = input.Split(',');
			Set(new Card(int.Parse(sar[0]), int.Parse(sar[1])),
				new Card(int.Parse(sar[2]), int.Parse(sar[3])),
				new Card(int.Parse(sar[4]), int.Parse(sar[5])),
				new Card(int.Parse(sar[6]), int.Parse(sar[7])),
				new Card(int.Parse(sar[8]), int.Parse(sar[9])));
		}

		/// <summary>
		/// Hands compare by score alone, so different cards with equal scores are ==, and every
		/// comparison rescores both hands.
		/// </summary>
		public static bool operator > (Hand h1, Hand h2) {
			return (h1.Value() > h2.Value()); 
		}

		public static bool operator < (Hand h1, Hand h2) {
			return (h1.Value() < h2.Value()); 
		} 
		
		public static bool operator == (Hand h1, Hand h2) {
			return (h1.Value() == h2.Value()); 
		}

		public static bool operator != (Hand h1, Hand h2) {
			return 	!(h1.Value() == h2.Value()); 
		} 
		
		public override bool Equals(object obj) {
			return (this.Value() == (obj as Hand).Value());
		}

		/// <summary>
		/// Gets a human friendly description of this hand.
		/// </summary>
		public string  Description {
			get
			{
				// Value runs only to set descr for the winning category; its score is discarded.
				this.Value();				
				return descr;
			}
		}

		/// <summary>
		/// Gets the array of cards that makes this hand.
		/// </summary>
		public Card[]	Cards {
			get {
				return cards;
			}
		}


		/// <summary>
		/// This function returns a string representation of 
		/// this hand value.
		/// </summary>
		public string AsString()		{
			return this.ToString();
		}


		/// <summary>
		/// Converts a hand to its string representation.
		/// </summary>
		public override string ToString()
		{
			return cards[0].ToString() + cards[1].ToString() +
				cards[2].ToString() + cards[3].ToString() +
				cards[4].ToString();
		}


        ///<summary>
        /// Calces the value of this hand. 
		/// It returns a double with the encoded 
		/// value of this hand.
        ///</summary>
	    public double Value() {
			double aux;
			
			// The order matters: FullHouseQ, TwoPairsQ and OnePairQ only count distinct ranks, and
			// a four of a kind (2 distinct) or three of a kind (3 distinct) also meets those
			// counts, so the stronger category must be tried first.
			if ((aux = StraightFlush())     == 0)
				if ((aux = FourKind())      == 0)
					if ((aux = FullHouse()) == 0)
						if ((aux = Flush()) == 0)
							if ((aux = Straight()) == 0)
								if ((aux = ThreeKind()) == 0)
									if ((aux = TwoPairs()) == 0)
										if ((aux = OnePair()) == 0)
											aux = HighCard();
			return aux;
		}


		/// <summary>
		/// Calculates the value of this hand
		/// This routine is called quick because unlike 
		/// the above, there is no need to compare the 
		/// values once we find the "real" value of this hand.
		/// </summary>
		public double ValueQ() {
			double aux;
			
			// Same chain as Value, but the Q variants skip building descr, so Description is not
			// refreshed by this call.
			if ((aux = StraightFlushQ())     == 0)
				if ((aux = FourKindQ())      == 0)
					if ((aux = FullHouseQ()) == 0)
						if ((aux = FlushQ()) == 0)
							if ((aux = StraightQ()) == 0)
								if ((aux = ThreeKindQ()) == 0)
									if ((aux = TwoPairsQ()) == 0)
										if ((aux = OnePairQ()) == 0)
											aux = HighCardQ();
			return aux;
		}


		public double StraightFlush() {
			double aux = 0;

			if ((aux = StraightFlushQ()) != 0) {
				descr="Straight Flush on " + cards[0].AsDesc();
			}
			
			return aux;
		}


		public double StraightFlushQ() {
			double aux = 0;

			if (FlushQ() != 0) {
				if ((aux = StraightQ()) != 0) {
					// StraightQ already added ST_VALUE, so subtracting it leaves SF_VALUE plus the
					// straight's top index.
					return SF_VALUE + aux - ST_VALUE;
				}
			}
			
			return 0;
		}	  	


		public double FourKind() {
			double		aux = FourKindQ();
			
			if (eqs[0] && eqs[1] && eqs[2])
				descr="Four of a Kind, " + cards[2].AsDesc()+"s";
			if (eqs[1] && eqs[2] && eqs[3])
				descr="Four of a Kind, " + cards[2].AsDesc()+"s";
			
			return aux;
		}
				

		public double FourKindQ() {
			double		aux = 0;
			
			// After sorting, four equal ranks fill positions 0-3 or 1-4, so cards[2] is always one
			// of them; the quad counts 100 per index and the odd card is added as a tiebreak, e.g.
			// index 5 with kicker 12 gives FK_VALUE + 512.
			if (eqs[0] && eqs[1] && eqs[2]) {
				aux = FK_VALUE + cards[2].ValueI * 100;
				aux += cards[4].ValueI;
			} 
			if (eqs[1] && eqs[2] && eqs[3]) {
				aux = FK_VALUE + cards[2].ValueI * 100;
				aux += cards[0].ValueI;
			} 

			return aux;
		}


		public double FullHouse() {
			double aux = 0;

			if ((aux = FullHouseQ()) != 0)	{
				descr = "Full House,";
				if (eqs[1]==false)
					descr += cards[2].AsDesc()+" over "+cards[1].AsDesc();
				else
					descr += cards[2].AsDesc()+" over "+cards[3].AsDesc();
			}
			
			return aux;
		}

		
		public double FullHouseQ() {
			double	aux = 0;
			
			// Two distinct ranks means four of a kind or a full house; Value has already ruled out
			// the first when it gets here.
			if (Distinct() == 2) {
				aux += FH_VALUE;
				// eqs[1] false means the pair is on top and the trips below (O O X X X); otherwise
				// the trips are on top (X X X O O), and cards[2] is in the trips either way. E.g.
				// trips index 11 over pair index 2 add 60*11 + 4*2 = 668; at 4 per index even an ace
				// pair (48) stays below one step of the trips.
				if (eqs[1]==false)
					aux += 60 * cards[2].ValueI + 4 * cards[1].ValueI;
				else
					aux += 60 * cards[2].ValueI + 4 * cards[3].ValueI;
			} 

			return aux;
		}
		

		public double Flush() {
			double aux = 0;

			if ((aux = FlushQ()) != 0) {	
				descr="Flush, high card " + cards[0].AsDesc();
			}	
			
			return aux;
		}


		public double FlushQ() {
			double aux = 0;
			
			// All five must share cards[0]'s suit; the ranks then go to kicker_value in descending
			// order.
			if (cards[0].Suit == cards[1].Suit &&
				cards[1].Suit == cards[2].Suit &&
				cards[2].Suit == cards[3].Suit &&
				cards[3].Suit == cards[4].Suit) {
				aux += FL_VALUE;
				aux += kicker_value(cards[0].ValueI, cards[1].ValueI, 
					cards[2].ValueI, cards[3].ValueI, cards[4].ValueI );
			}
				
			return aux;
		}
		

		public double Straight() {
			double aux = 0;

			if  ((aux = StraightQ()) != 0 ) {
				if (cards[0].Consecutive(cards[1])) {
					descr="Straight on "+ cards[0].AsDesc();
				} else {
					if ( cards[0].Value == Values.Ace && cards[4].Value == Values.Two)
						descr="Straight on Five";
				}	
			}

			return aux;
		}


		public double StraightQ() {
			
			// The lower four must run first; if cards[0] also sits directly above cards[1] it is a
			// normal straight scored by its top index.
			if (cards[1].Consecutive(cards[2]) && 
				cards[2].Consecutive(cards[3]) && 
				cards[3].Consecutive(cards[4]) ) {
					
				/* normal straight */
				if (cards[0].Consecutive(cards[1]))
					return ST_VALUE + cards[0].ValueI;

				/* special case for ace + 4,3,2,5 */
				if (cards[0].Value == Values.Ace && cards[4].Value == Values.Two)
					return ST_VALUE + cards[1].ValueI;
			}

			return 0;
		}


		public double ThreeKind() {
			double aux = ThreeKindQ();

			/* aux != 0; cards[0] is part of the three of a kind */
			if (eqs[0] && eqs[1] ) 
				descr="Three of a Kind, " + cards[2].AsDesc()+"s";

			/* aux != 0; cards[1] is part of the three of a kind */
			else if (eqs[1] && eqs[2] )
				descr="Three of a Kind, " + cards[2].AsDesc()+"s";
			
			/* aux != 0; cards[2] is part of the three of a kind */
			else if (eqs[2] && eqs[3] ) 
				descr="Three of a Kind, " + cards[2].AsDesc()+"s";
		  
			return aux;
		}


		public double ThreeKindQ() {
			// These two-flag patterns also match four of a kind and full house, which Value has
			// already ruled out; cards[2] is in the trips in all three layouts, and the two
			// leftover cards fill the last two kicker slots in descending order.
			double aux = 0;

			/* aux != 0; cards[0] is part of the three of a kind */
			if (eqs[0] && eqs[1] ) {
				aux += TK_VALUE + 100 * cards[2].ValueI;
				aux += kicker_value(0, 0, 0, cards[3].ValueI, cards[4].ValueI);
			}	
				
			/* aux != 0; cards[1] is part of the three of a kind */
			else if (eqs[1] && eqs[2] ){
				aux += TK_VALUE + 100 * cards[2].ValueI;
				aux += kicker_value(0, 0, 0, cards[0].ValueI, cards[4].ValueI);
			}
			
			/* aux != 0; cards[2] is part of the three of a kind */
			else if (eqs[2] && eqs[3] ) {
				aux += TK_VALUE + 100 * cards[2].ValueI;
				aux += kicker_value(0, 0, 0, cards[0].ValueI, cards[1].ValueI);
			}
		  
			return aux;
		}


		public double TwoPairs() {
			double aux = TwoPairsQ();
				
			if (Distinct() == 3) {
				descr = "Two Pairs, ";
				
				if (eqs[0] && eqs[2])
					descr +=  cards[0].AsDesc() + "s and "
						+ cards[2].AsDesc()	+ "s" ;

				if (eqs[0] && eqs[3])
					descr +=  cards[0].AsDesc() + "s and "
						 + cards[4].AsDesc() + "s" ;

				if (eqs[1] && eqs[3])
					descr += cards[1].AsDesc() + "s and "
						 + cards[3].AsDesc() + "s" ;
			}

			return aux;
		}


		public double TwoPairsQ() {
			double aux=0;
			
			// Three distinct ranks also fits three of a kind, so only the ThreeKind-first order in
			// Value keeps trips out of this band. The high pair counts 169 per index, the low pair
			// 13, and the single card is added as is, so each outweighs everything after it: pairs
			// 9 and 4 with kicker 12 give TP_VALUE + 1521 + 52 + 12.
			if (Distinct() == 3) {
				aux += TP_VALUE;

				/* O O X X _ */
				if (eqs[0] && eqs[2]) {
					aux += 169 * cards[0].ValueI + 
						   13 * cards[2].ValueI;
					aux += cards[4].ValueI;
				}

				/* O O _ X X */
				if (eqs[0] && eqs[3]) {
					aux += 169 * cards[0].ValueI + 
						   13 * cards[4].ValueI;
					aux += cards[2].ValueI;
				}

				/* _ O O X X */
				if (eqs[1] && eqs[3]) {
					aux += 169 * cards[1].ValueI + 
						   13 * cards[3].ValueI;
					aux += cards[0].ValueI;
				}
			}

			return aux;
		}


		public double OnePair() {
			double aux = OnePairQ();
			
			if (Distinct() == 4) {
				descr="One Pair of ";
				if (eqs[0])
					descr				+= cards[0].AsDesc()+"s";
				else if (eqs[1])
					descr				+= cards[1].AsDesc()+"s";
				else if (eqs[2])
					descr				+= cards[2].AsDesc()+"s";
				else if (eqs[3])
					descr				+= cards[3].AsDesc()+"s";
			}

			return aux;
		}


		public double OnePairQ() {
			double aux = 0;
			
			// With four distinct ranks exactly one flag is set; it locates the pair, and the other
			// three cards, still descending, fill the last three kicker slots.
			if ( Distinct() == 4 ) {
				aux += OP_VALUE;
				if (eqs[0]) {
					aux += 60 * cards[0].ValueI;
					aux += kicker_value(0, 0, cards[2].ValueI, 
						cards[3].ValueI, cards[4].ValueI);
				} else if (eqs[1]) {
					aux += 60 * cards[1].ValueI;
					aux += kicker_value(0, 0, cards[0].ValueI, 
						cards[3].ValueI, cards[4].ValueI);
				} else if (eqs[2]) {
					aux += 60 * cards[2].ValueI;
					aux += kicker_value(0, 0, cards[0].ValueI, 
						cards[1].ValueI, cards[4].ValueI);
				} else if (eqs[3]) {
					aux += 60 * cards[3].ValueI;
					aux += kicker_value(0, 0, cards[0].ValueI, 
						cards[1].ValueI, cards[2].ValueI);
				}
			}
			
			return aux;
		}


		public double HighCard() {
			double aux = HighCardQ();
			
			// descr is always written here, because Value reaches this only after every other
			// category scored 0.
			descr="High Card " + cards[0].ToDesc();
			
			return aux;
		}


		public double HighCardQ() {
			double aux = HC_VALUE;
			
			// All five ranks become kickers, most significant first, on top of HC_VALUE, so
			// high-card scores fill the band from 4096 like every other category's.
			aux += kicker_value(cards[0].ValueI, cards[1].ValueI, cards[2].ValueI, 
				cards[3].ValueI , cards[4].ValueI );

			return aux;
		}


		/// <summary>
		/// Returns false when two sorted neighbours compare equal and share a suit, i.e. the same
		/// card was given twice; the cards are stored either way.
		/// </summary>
		public  bool Set(Card c1, Card c2, Card c3, Card c4, Card c5) {
			cards[0] = c1;
			cards[1] = c2;
			cards[2] = c3;
			cards[3] = c4;
			cards[4] = c5;
			
			// Sort must run before the check and before any scoring, because it fills eqs.
			Sort();

			for (int i=0; i < 4; i++)
				if (eqs[i] && cards[i].Suit==cards[i+1].Suit)
					return false;

			return true;
		}


		public void Sort() {			
			// Compares each slot with every later slot and swaps whenever the later card is not
			// lower, which leaves the cards in descending order with equal ranks adjacent.
			for (int j=0; j <= 3; j++)
				for (int i = j+1; i <= 4; i++)
					if (!(cards[j] > cards[i])) {
						Card temp = cards[j];
						cards[j] = cards[i];
						cards[i] = temp;
					}	
			
			// eqs[i] records whether cards[i] and cards[i+1] compare equal; Distinct and every
			// pattern test read only these four flags.
			eqs[0] = cards[0] == cards[1];
			eqs[1] = cards[1] == cards[2];
			eqs[2] = cards[2] == cards[3];
			eqs[3] = cards[3] == cards[4];
		}


		/// <summary>
		/// Given a set of 5 cards, returns the cards that
		/// make a consecutive sequences of, at least, 4 cards without
		/// a need for continuous pivoting.
		/// Returns: The number of cards that consitute a sequence,
		/// -1 otherwise.
		/// </summary>
		public int FourConsecutive() {
			const int NOTFOUND = -1;
			int numdist = Distinct();

			// Fewer than four distinct ranks cannot hold a run of four.
			if (numdist < 4) return NOTFOUND;
			// Four distinct ranks spanning exactly 3 index steps, e.g. indices 8 7 7 6 5, hold a
			// run of four around one duplicate.
			if (numdist == 4 && cards[0].ValueI - cards[4].ValueI == 3) 
				return 0;		/* O X X X X */

			// Otherwise the result is the position of the card left out of the run: 4 when the top
			// four run, 0 when the bottom four do.
			if (cards[0].Consecutive(cards[1]) &&
			    cards[1].Consecutive(cards[2]) &&
			    cards[2].Consecutive(cards[3]))
				return 4;		/* X X X X _ */

			if (cards[1].Consecutive(cards[2]) &&
			    cards[2].Consecutive(cards[3]) &&
			    cards[3].Consecutive(cards[4]))
				return 0;		/* O X X X X */

			return NOTFOUND;	/* Cannot find */
		}		


		private int Distinct() {
			// Each true flag removes one rank from five, e.g. flags true,false,false,true (X X _ O
			// O) give 3.
			return (5 - (
				(eqs[0] ? 1 : 0) +
				(eqs[1] ? 1 : 0) +
				(eqs[2] ? 1 : 0) +
				(eqs[3] ? 1 : 0) 
				));
		}


		public int Compare(Hand h2) {
 			// Each line rescores both hands, so a call runs Value up to four times; the result is
 			// -1, 1 or 0.
 			if (Value() < h2.Value()) return -1;
			if (Value() > h2.Value()) return 1;

			return 0;
		}


		private double kicker_value(int c1, int c2, int c3, int c4, int c5) {
			// Packs up to five indices as base-16 digits with c1 most significant; indices below
			// 16 never carry into the next digit, so an earlier argument outweighs all later ones.
			// Dividing by 16^6 and scaling by 100 keeps the result below 100, inside one BASE
			// band; callers pass 0 for unused leading slots.
			double aux = c1 * /* 16^5 */ 1048576 +  
				c2 * /* 16^4 */ 65536 +  
				c3 * /* 16^3 */ 4096 +  
				c4 *  256 + 
				c5 *  16; 
			aux /= 16777216;
			aux *= 100;  /* pct */
			return aux;
		}

		private Card[]	cards = new Card[5];
		private bool[]	eqs = new bool[4];
	}
}
