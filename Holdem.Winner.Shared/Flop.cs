/*
 * Evaluates a five-card flop situation (three board cards plus the player's two pocket cards) and
 * reports made hands, draws and board dangers. The constructor scores the combined hand once into
 * myValue and sorts the board into b1..b3, and most checks read those cached fields. myValue moves
 * up one band of 4096 per hand category: 4096 is high card, 8192 one pair, 12288 two pairs, and so
 * on up to 36864 for a straight flush. The two simulation methods deal turn and river cards 1000
 * times against opponents and fill _winner and _pct, so WinnerHand and WinnerPct only hold results
 * after one of them has run.
 */
using System.Collections;

namespace Holdem.Winner.Shared
{
	public partial class Flop
	{
		#region Attributes
		/// <summary>
		/// Five-card hand built from the board and pocket cards; MyHand and TheHand both return it.
		/// </summary>
		protected Hand combined;
		protected Card h1;
		protected Card h2;
		protected Card b1; // b1>b2>b3 always
		protected Card b2;
		protected Card b3;
		/// <summary>
		/// Score of combined, set once in the constructor; the category checks compare it against
		/// 4096-wide bands, e.g. 26000 falls in 24576..28671 and counts as a flush.
		/// </summary>
		protected double myValue;
		/// <summary>
		/// Names of the two most frequent winning categories from the last simulation, taken from
		/// winner_desc; both stay empty until a simulation runs.
		/// </summary>
		protected string[] _winner = new string[]{"",""}; // best 2 hands avail
		protected float[] _pct = new float[2];

		/// <summary>
		/// Supplies opponents' pocket cards to the simulations through GetPlayablePocket.
		/// </summary>
		protected Globals glob = new Globals();
		/// <summary>
		/// Indexed by category from strongest to weakest, matching the slots that _UpdateWinners
		/// counts into; index 9 is the default when no category has any wins.
		/// </summary>
		public string[] winner_desc = new string[]{"Straight Flush",
			"Four of a kind","Full House","Flush","Straight",
			"Three of a kind","Two Pairs","One Pair","High Card","Nothing"};

		#endregion

		#region Properties
		/// <summary>
		/// Get next highest choice
		/// </summary>
		public string[] WinnerHand
		{
			get { return _winner ;}
		}

		/// <summary>
		/// Get pct of next highest choice
		/// </summary>
		public float[] WinnerPct
		{
			get { return _pct ;}
		}

		public virtual Hand MyHand
		{
			get { return combined ;}
		}

		public virtual Hand TheHand
		{
			get { return combined ;}
		}

		public virtual bool TripledB
		{
			get { return (IsTripled() != Values.Nothing); }
		}
			
		public virtual Values TripledV
		{
			get { return IsTripled();}
		}

		public virtual bool PairedB
		{
			get { return (IsPaired() != Values.Nothing); }
		}
			
		public virtual Values PairedV
		{
			get { return IsPaired(); }
		}

		public virtual bool ThreeInARowB
		{
			get { return ThreeInARow(); }
		}

		public virtual int SameSuitI
		{
			get { return SameSuit(); }
		}

		public virtual int MissingInFlushI
		{
			get { return MissingInFlush(); }
		}

		public virtual bool TopPairB
		{
			get {return (TopPair() != Values.Nothing);}
		}
			
		public virtual Values TopPairV
		{
			get { return TopPair(); }
		}
		public virtual bool TwoPairsB
		{
			get { return TwoPairs(); }
		}

		public virtual bool AnyPairB
		{
			get{return AnyPair(); }
		}

		public virtual bool PocketPairB
		{
			get { return PocketPair(); }
		}

		public virtual bool SetB
		{
			get {return (Set() != Values.Nothing); }
		}

		public virtual Values SetV
		{
			get { return Set();}
		}

		public virtual bool TripsB
		{
			get {return (Trips() != Values.Nothing);}
		}

		public virtual Values TripsV
		{
			get { return Trips();}
		}

		public virtual int OvercardsI
		{
			get { return Overcards(); }
		}

		public virtual bool Straight
		{
			get { return (myValue >= Hand.ST_VALUE && myValue < Hand.FL_VALUE); }
		}
			
		public virtual bool Flush
		{
			get { return (myValue >= Hand.FL_VALUE && myValue < Hand.FH_VALUE); }
		}
		public virtual bool FullHouse
		{
			get { return (myValue >= Hand.FH_VALUE && myValue < Hand.FK_VALUE); }
		}
		public virtual bool FourKind
		{
			get { return (myValue >= Hand.FK_VALUE && myValue < Hand.SF_VALUE); }
		}
		public virtual bool StraightFlush
		{
			get { return (myValue >= Hand.SF_VALUE); }
		}
		#endregion

		#region Constructors
		/// <summary>
		/// c1..c3 are the board and c4, c5 the pocket cards. The highest board card is picked first
		/// and the other two are swapped if needed; for example K, 5, 9 gives b1=K, b2=5, b3=9,
		/// then the swap makes b2=9 and b3=5.
		/// </summary>
		public Flop(Card c1,Card c2,Card c3,Card c4,Card c5)
		{
			combined = new Hand(c1,c2,c3,c4,c5);
			myValue = combined.Value();

			if (c1 > c2 && c1 > c3)
			{
				b1 = c1; b2 = c2; b3 = c3;
			}
			else
			{
				if (c2 > c1 && c2 > c3)
				{
					b1 = c2; b2 = c1; b3 = c3;
				}
				else
				{
					b1 = c3; b2 = c2; b3 = c1;
				}
			}

			if (b3 > b2)
			{
				Card temp = b3;
				b3 = b2;
				b2 = temp;
			}

			h1 = c4;
			h2 = c5;
		}
		#endregion

		/// <summary>
		/// Equality here is the same card comparison the class uses for pairs, so a board such as
		/// 7,7,7 returns Seven.
		/// </summary>
		public virtual Values IsTripled()
		{
			if (b1 == b2 && b2 == b3)
			{
				return b1.Value;
			}
			
			return Values.Nothing;
		}
	
		/// <summary>
		/// A tripled board reports Nothing so it is not also counted as a pair. Because the board
		/// is sorted, a pair can only sit in b1/b2 or in b2/b3.
		/// </summary>
		public virtual Values IsPaired()
		{
			if (IsTripled() != Values.Nothing)
			{
				return Values.Nothing;
			}
			else
			{
				if (b1 == b2)
				{
					return b1.Value;
				}
				if (b2 == b3)
				{
					return b2.Value;
				}
			}
			
			return Values.Nothing;
		}
	
		/// <summary>
		/// Count the ranks above the highest pocket card that are not on board
		/// </summary>
		/// <returns>number of such ranks</returns>
		public int MissingInFlush()
		{
			int tot = 0;
			int start = h1.ValueI;
			if (h2.ValueI > start)
			{
				start = h2.ValueI;
			}

			// Ranks run up to index 12; with a highest pocket index of 10 and index 11 on the
			// board, only 12 is counted, giving 1.
			for (int i=start+1;i<=12;i++)
			{
				if (b1.ValueI != i && b2.ValueI != i && b3.ValueI != i)
				{
					tot++;
				}
			}
		
			return tot;
		}
		
		/// <summary>
		/// Check if there are three in a row on board
		/// </summary>
		/// <returns>true if 3 in a row</returns>
		public virtual bool ThreeInARow()
		{
			if (b2.Consecutive(b3) )
			{
				// Covers a run such as 9,8,7, and also A,3,2, where the ace joins the low end of
				// the run.
				if (b1.Consecutive(b2) || (b3.Value == Values.Two && b1.Value == Values.Ace))
				{
					return true;
				}
				
			}
			
			return false;
		}
		
		/// <summary>
		/// Check if there is a flush draw on board
		/// </summary>
		/// <returns>
		///		0 - no flush draw
		///		1 - flush draw with ace
		///		2 - flush draw without ace
		/// </returns>
		public short FlushDraw()
		{
			Suits s;
			Card c;
			// b1 is checked first, so when two board cards share a suit, c is the highest card of
			// that suit.
			if (b1.Suit == b2.Suit || b1.Suit == b3.Suit)
			{
				s = b1.Suit;
				c = b1;
			}
			else
			{
				if (b2.Suit == b3.Suit)
				{
					s = b2.Suit;
					c = b2;
				}
				else
				{
					return 0;
				}
			}

			// duecarte stesso seme
			if (h1.Suit == s && h2.Suit == s)
			{
				// Only the ace in c is checked on the board side, not the lower board card of the
				// same suit.
				if (c.Value == Values.Ace || h1.Value == Values.Ace || h2.Value == Values.Ace)
				{
					return 1;
				}
				else
				{
					return 2;
				}
			}
			
			// drawing with a kicker
			if (b1.Suit == s && b2.Suit == s && b3.Suit == s)
			{
				// On a single-suited board one pocket card of that suit is enough, but only when
				// it ranks above a Queen.
				if ((h1.Suit == s && h1.Value > Values.Queen) 
					|| (h2.Suit == s && h2.Value > Values.Queen))
				{
					return 2;
				}
			}

			return 0;
		}

		/// <summary>
		/// On a top-pair match this returns the other pocket card's value (the kicker) rather than
		/// the paired rank.
		/// </summary>
		public Values TopPair()
		{
			if (h1 == b1)
			{
				return h2.Value;
			}
			else
			{
				if (h2 == b1)
				{
					return h1.Value;
				}
			}
			
			return Values.Nothing;
		}
		
		public bool OverPair()
		{
			if (PocketPair() && h1 > b1)
			{
				return true;
			}
			
			return false;
		}

		public virtual bool TwoPairs()
		{
			// Any score from trips upward (16384 or more) is excluded, so both pocket cards must
			// each match a board card in a hand still scored below trips.
			if (myValue >= Hand.TK_VALUE)
			{
				return false;
			}
			
			if (h1 == b1 || h1 == b2 || h1 == b3)
			{
				if (h2 == b1 || h2 == b2 || h2 == b3)
				{
					return true;
				}
			}
			
			return false;
		}

		public virtual Values Set()
		{
			// Full house or better (28672 and up) returns Nothing, leaving those to the stronger
			// category checks.
			if (myValue >= Hand.FH_VALUE)
			{
				return Values.Nothing;
			}
			
			if (PocketPair())
			{
				if (h1 == b1 || h1 == b2 || h1 == b3)
				{
					return h1.Value;
				}
			}

			return Values.Nothing;	
		}

		public virtual Values Trips()
		{
			if (myValue >= Hand.FH_VALUE)
			{
				return Values.Nothing;
			}
			
			// Trips means a paired board plus one pocket card of that rank; a pocket pair matching
			// the board is handled by Set instead.
			Values val = IsPaired();
			if (val != Values.Nothing)
			{
				if (val == h1.Value || val == h2.Value)
				{
					return val;
				}
			}

			return Values.Nothing;	
		}

		public bool AnyPair()
		{
			// True only when the board is unpaired and the combined score is above 8192, i.e. at
			// least a pair made with a pocket card.
			return (IsPaired() == Values.Nothing && combined.Value() > Hand.OP_VALUE);
		}

		public bool PocketPair()
		{
			return (h1 == h2);
		}

		public int Overcards()
		{
			int ret = 0;

			if (h1 > b1)
			{
				ret++;
			}

			if (h2 > b1)
			{
				ret++;
			}
		
			return ret;
		}
		
		public bool StraightDraw()
		{
			// Hand.FourConsecutive returns -1 when no four-card run exists among the five cards.
			Hand myh = new Hand();
			myh.Set(b1,b2,b3,h1,h2);
		
			int res = myh.FourConsecutive();
			if (res == -1) 
			{
				return false;
			}
			
			return true;
		}
	
		public bool GutshotDraw()
		{
			return false;
		}

		/// <summary>
		/// Check for qualification
		/// </summary>
		/// <param name="c1"></param>
		/// <param name="c2"></param>
		/// <param name="c3"></param>
		/// <returns>true if qualifies</returns>
		public bool StraightQualify(Card c1,Card c2,Card c3)
		{
			// Expects the cards in descending order, as b1..b3 are. Any pair on the board rules
			// out a straight through these three cards.
			if (c1 == c2 || c2 == c3)
			{
				return false;
			}

			// Qualifies when the high and low cards are at most four ranks apart, or when the ace
			// can play low under a second card of Five or less.
			if (c1.Value - c3.Value <= 4  
				|| (c1.Value == Values.Ace && c2.Value <= Values.Five))
			{
				return true;
			}

			return false;
		}
		
		/// <summary>
		///	Check if there is a possible straight - see StraightQualify
		/// </summary>
		/// <returns>true if qualifies</returns>
		public virtual bool PossibleStraight()
		{
			return StraightQualify (b1,b2,b3);
		}
		
		/// <summary>
		/// Provide a string with possible hand board generating hands
		/// </summary>
		/// <returns></returns>
		public virtual string Caution()
		{
			string myc = "CAUTION: Possible ";
			// Each warning only applies while the player's own score is below that category, so a
			// player already holding a flush gets no flush warning.
			bool fh = (PairedB || TripledB) && myValue<Hand.FH_VALUE;
			bool fl = (SameSuitI == 3 && myValue<Hand.FL_VALUE);
			bool st = (PossibleStraight() && myValue<Hand.ST_VALUE);

			if (fh)
			{
				myc = myc + "Full House, ";
			}

			if (fl)
			{
				myc = myc + "Flush, ";
			}

			if (st)
			{
				myc = myc + "Straight, ";
			}
			
			if (!fh && !fl && !st)
			{
				myc = "";
			}
			else
			{
				// Removes the trailing ", "; with fh and st set the result is "CAUTION: Possible
				// Full House, Straight on board!".
				myc = myc.Substring(0,myc.Length-2) + " on board!";
			}
			
			return myc;
		}

		/// <summary>
		/// Simulates a pot play among wannabes
		/// </summary>
		/// <param name="pl">number of opponents</param>
		/// <param name="potwin">potential pct of winning</param>
		/// <returns></returns>
		public string RunSimulation(int pl,ref double potwin)
		{
			Card s1,s2;
			
			// init players hands BEFORE
			Deck d = new Deck();
			ArrayList used = new ArrayList();
			used.Add(b1); 
			used.Add(b2); 
			used.Add(b3); 
			used.Add(h1); 
			used.Add(h2);
			
			int loops = 1000;
			int won = 0; // n of winned pots
			int [] winner = new int[10];
			for (int i=0;i<loops;i++)
			{
				d.Reset();
				d.AddUsed(used);
				s1 = d.GetACard();
				s2 = d.GetACard();

				Hand[] opponents = new Hand[10];
				Card[] my7 = new Card[] {b1,b2,b3,s1,s2,h1,h2};
				Hand mine = ExtendedHand.BestOfSeven(my7);
				
				// find best hand of the others
				for (int j=0;j<pl;j++)
				{
					// Every opponent is drawn with the fixed argument 85; RunSmartSimulation
					// passes a per-player value instead.
					Card [] hands = glob.GetPlayablePocket (d,85);
					Card [] all7 = new Card[] {b1,b2,b3,s1,s2,hands[0],hands[1]};
					opponents [j] = ExtendedHand.BestOfSeven (all7);
				} // for j

				bool _lose = false;
				for (int j=0;j<pl;j++)
				{
					// Only a strictly better opponent hand (Compare returning 1) loses the pot, so
					// ties count as wins.
					if (opponents[j].Compare(mine) == 1)
					{
						_lose = true;
						break;
					}
				}

				if (!_lose) // I won!
				{
					won++;
					_UpdateWinners(mine,winner);
				} 
			} // for loop
			
			// calc chance to win this pot
			int best1 = 0; int best2 = 0;
			int idx1 = 9; int idx2 = 9;
			// Keeps the two largest category counts. Because the test is strictly greater, the
			// stronger category (lower index) wins a tie, and idx stays 9 when nothing was
			// counted.
			for (int i=0;i<10;i++)
			{
				if (winner[i] > best1)
				{
					best2 = best1;
					best1 = winner[i];
					idx2 = idx1;
					idx1 = i;
				}
				else
				{
					if (winner[i] > best2)
					{
						best2 = winner[i];
						idx2 = i;
					}
				}
			}
			
			// With 1000 deals, multiplying by 0.1 gives a percentage: 437 wins becomes 43.7.
			float mul = 0.1f;
			float fwon=won*mul;
			float first=best1*mul;
			float second=best2*mul;

			_winner[0] = winner_desc[idx1];
			_winner[1] = winner_desc[idx2];
			_pct[0] = best1*mul;
			_pct[1] = best2*mul;
			
			potwin = fwon;
			// The others figure is the win percentage left after the two leading categories.
			return  string.Format("Your chance to win this pot is {0}%\r\n({1}: {2}%, {3}: {4}%, others: {5}%)",
				fwon,winner_desc[idx1],first,winner_desc[idx2],second,fwon-first-second);
		} // end RunSimul

		/// <summary>
		/// Run simulation with Agent method checking
		/// </summary>
		/// <param name="players"></param>
		/// <param name="potwin"></param>
		/// <returns></returns>
		public virtual string RunSmartSimulation(ArrayList players,out double potwin)
		{
			Card s1,s2;
			
			// init players hands BEFORE
			Deck d = new Deck();
			int pl = players.Count;
			ArrayList used = new ArrayList();
			used.Add(b1); 
			used.Add(b2); 
			used.Add(b3); 
			used.Add(h1); 
			used.Add(h2);
			
			int loops = 1000;
			int won = 0; // n of winned pots
			int [] winner = new int[10];
			
			int[] stats = new int[pl];
			int k=0;
			foreach (Agent ag in players)
			{
				float st = ag.FlopPct();
				// Scales each agent's flop percentage to the argument for GetPlayablePocket,
				// truncated: 0.5 gives 84.
				stats[k++] = (int)(st*169);
			}

			for (int i=0;i<loops;i++)
			{
				d.Reset();
				d.AddUsed(used);
				s1 = d.GetACard();
				s2 = d.GetACard();

				// Sized to the player count, so unlike RunSimulation there is no limit of ten
				// opponents.
				Hand[] opponents = new Hand[pl];
				Card[] my7 = new Card[] {b1,b2,b3,s1,s2,h1,h2};
				Hand mine = ExtendedHand.BestOfSeven(my7);
				
				// find best hand of the others
				for (int j=0;j<pl;j++)
				{
					Card [] hands = glob.GetPlayablePocket (d,stats[j]);
					Card [] all7 = new Card[] {b1,b2,b3,s1,s2,hands[0],hands[1]};
					opponents [j] = ExtendedHand.BestOfSeven (all7);
				} // for j

				bool _lose = false;
				for (int j=0;j<pl;j++)
				{
					if (opponents[j].Compare(mine) == 1)
					{
						_lose = true;
						break;
					}
				}

				if (!_lose) // I won!
				{
					won++;
					_UpdateWinners(mine,winner);
				} 
			} // for loop
			
			// calc chance to win this pot
			int best1 = 0; int best2 = 0;
			int idx1 = 9; int idx2 = 9;
			for (int i=0;i<10;i++)
			{
				if (winner[i] > best1)
				{
					best2 = best1;
					best1 = winner[i];
					idx2 = idx1;
					idx1 = i;
				}
				else
				{
					if (winner[i] > best2)
					{
						best2 = winner[i];
						idx2 = i;
					}
				}
			}
			
			float mul = 0.1f;
			float fwon=won*mul;
			float first=best1*mul;
			float second=best2*mul;

			_winner[0] = winner_desc[idx1];
			_winner[1] = winner_desc[idx2];
			_pct[0] = best1*mul;
			_pct[1] = best2*mul;
			
			potwin = fwon;
			return  string.Format("Your chance to win this pot is {0}%\r\n({1}: {2}%, {3}: {4}%, others: {5}%)",
				fwon,winner_desc[idx1],first,winner_desc[idx2],second,fwon-first-second);
		} // end RunSmartSimul

		/// <summary>
		/// Update the array content based on the subject has
		/// </summary>
		/// <param name="myhand"></param>
		/// <param name="winner"></param>
		protected void _UpdateWinners(Hand myhand,int[] winner)
		{
			double v = myhand.Value();
			if (v >= Hand.SF_VALUE)
			{
				winner[0]++;
				return;
			}
		
			if (v >= Hand.FK_VALUE)
			{
				winner[1]++;
				return;
			}
		
			if (v >= Hand.FH_VALUE)
			{
				winner[2]++;
				return;
			}
		
			if (v >= Hand.FL_VALUE)
			{
				winner[3]++;
				return;
			}
		
			if (v >= Hand.ST_VALUE)
			{
				winner[4]++;
				return;
			}
			
			if (v >= Hand.TK_VALUE)
			{
				winner[5]++;
				return;
			}
		
			if (v >= Hand.TP_VALUE)
			{
				winner[6]++;
				return;
			}
			
			if (v >= Hand.OP_VALUE)
			{
				winner[7]++;
				return;
			}
		
			if (v >= Hand.HC_VALUE)
			{
				winner[8]++;
				return;
			}
		} // end _UpdateWinners
	} // end class
} // end namespace
