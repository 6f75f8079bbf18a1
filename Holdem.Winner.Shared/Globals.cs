/*
 * Ranks two-card starting hands from a fixed 169-entry table and estimates how often the player's
 * hand stays ahead after the flop, turn and river. The constructor builds all 1326 two-card
 * combinations once, into parallel arrays that share one index, and looks up each combination's
 * table rank. Each Eval call first runs an EvalTwoCards variant. That variant resets the shared
 * winning/losing flags, the P array and better_hands, then scores the player's best five cards
 * against every undealt opponent combination. The Recount methods must run after it, since they
 * read those flags and average a card-removal estimate into P[1]. Because all of this state is
 * shared, each evaluation overwrites the previous one.
 */
using System;
using System.Collections;

namespace Holdem.Winner.Shared
{
	public class Globals
	{
        /// <summary>
        /// Number of distinct two-card combinations from 52 cards, 52 * 51 / 2 = 1326; every
        /// per-combination array has this length and uses the same index.
        /// </summary>
        private const int HOLES = 1326;

        /// <summary>
        /// Count of samples folded into the running average in P[1]; the callers reset it to 0
        /// before each recount pass.
        /// </summary>
        private int standing;
        /// <summary>
        /// Index into the TableLimit switch; the constructor sets 2, which maps to a limit of 1.
        /// </summary>
        private short table_limit;
        /// <summary>
        /// Number of players, used as the index of the P entry the Eval methods return; it must
        /// stay within 0..10 because P has 11 entries.
        /// </summary>
        private int _Players;
        /// <summary>
        /// Set by the EvalTwoCardsSmart overloads: true when no counted opponent combination beats
        /// the player's hand.
        /// </summary>
        private bool _nuts;

        public int Players
        {
            get
            {
                return _Players;
            }
            set
            {
                _Players = value;
            }
        }

        public bool Nuts
        {
            get
            {
                return _nuts;
            }
            set
            {
                _nuts = value;
            }
        }

        /// <summary>
        /// Maps a pocket key such as "AKs", "AK" or "77" to its Pocket; Pocket_lookup fills it, and
        /// the constructor and EvalPocket build keys in the same higher-card-first form.
        /// </summary>
        Hashtable ltable;
		
		/// <summary>
		/// Ordered 52-card deck, value-major: the card with value n and suit s sits at index n * 4
		/// + s.
		/// </summary>
		Card [] deck1;
		int [] bitm = new int[52];
		/// <summary>
		/// For combination i, deck21[i] holds the card with the higher deck1 index and deck22[i]
		/// the lower one, so deck21's value is never below deck22's.
		/// </summary>
		Card [] deck21 = new Card[HOLES];		// contain first card of hole card combos
		Card [] deck22 = new Card[HOLES];
		
		string [] shole = new string[HOLES];	// A lower dual card rep
		string [] hole = new string[HOLES];		// A-Z rep
		
		/// <summary>
		/// Filled per combination by the constructor from three constants, chosen by the pair,
		/// suited and offsuit branches.
		/// </summary>
		double [] prob = new double[HOLES];		// probability of each being delt out
		/// <summary>
		/// Table rank from 1 (strongest) to 169; a combination whose key is absent from ltable
		/// keeps 0, which passes every "rank below threshold" test when threshold is above 0.
		/// </summary>
		int [] ranks = new int[HOLES];		// csl rank
		
		/// <summary>
		/// winning[i] marks a counted opponent combination that beats the player's hand, and
		/// losing[i] marks one the player beats or ties; every EvalTwoCards* call clears both, and
		/// the Recount methods read them.
		/// </summary>
		bool [] winning = new bool[HOLES];	// flags for which hands to replace
		bool [] losing = new bool[HOLES];		//
		
		/// <summary>
		/// P[0] is the share of counted opponent combinations the player beats, P[1] is the
		/// card-removal average built by the Recount methods, and P[2..10] are the estimates for
		/// that many players.
		/// </summary>
		float [] P = new float[11];
		
		
		// hash table for preflop pocket table lookup - see if 
		// they are in the table, and retrieve this!
		
		
		// number of players at each round.
		private short [] RoundPlayers = new short [4];
		/// <summary>
		/// Starts equal to RoundPlayers; the constructor seeds both with 10, 5, 4 and 3 players for
		/// rounds 0 to 3.
		/// </summary>
		private short [] PreviousRoundPlayers = new short [4];
		
		// hand list of better hands
		public HoleBucket better_hands = new HoleBucket();

        /// <summary>
        /// Pocket_lookup must run before the combination loop because that loop reads ltable to
        /// fill ranks.
        /// </summary>
        public Globals()
		{
			int i=0;
			_Players = 10;
            RoundPlayers[0] = PreviousRoundPlayers[0] = 10;
            RoundPlayers[1] = PreviousRoundPlayers[1] = 5;
            RoundPlayers[2] = PreviousRoundPlayers[2] = 4;
            RoundPlayers[3] = PreviousRoundPlayers[3] = 3;
			
			ltable = new Hashtable();				// for checking pocket. sigh.
			Pocket_lookup();
			
			deck1 = new Card[52];					// ordered deck

			// Outer loop over value and inner loop over suit give deck1[n * 4 + suit]; for
			// example, value 1 with suit 2 lands at index 6.
			for (int n = 0; n < 13; n++)
				for (int suit=0; suit<4; suit++) {
					deck1[i++] = new Card(n, suit);
			}
		
			// this allocates a static array of cards that
			// will represent every holdcard combo.
			
			i=0;	
			String s="";
			
			// Requiring k < m visits each unordered pair exactly once, 51 + 50 + ... + 1 = 1326
			// times, so i ends at exactly HOLES.
			for (int k=0; k <= 51; k++)
				for (int m=k+1; m < 52; m++) {
			
					deck22[i] = deck1[k];
                    deck21[i] = deck1[m];
                    // Same-suit combinations get the "s" suffix so the key matches ltable; two
                    // cards of equal value always differ in suit, so a pair never gets it.
                    s = deck21[i].Suit == deck22[i].Suit ? "s" : "";
					
					// dual and single rep of card combinations
                    hole[i] = deck21[i].AsNum() + deck22[i].AsNum() + s;
                    // Key for hole is the higher card's AsNum followed by the lower card's, plus
                    // the suffix; shole joins the two AsString forms instead.
                    shole[i] = deck21[i].AsString() + deck22[i].AsString();
                    winning[i] = losing[i] = false;
                    // Combinations whose key is missing from ltable keep the default rank 0.
                    if (ltable[hole[i]] != null)
                    {
                        ranks[i] = ((Pocket)ltable[hole[i]]).Rank;
                    }				
					// precalc card combination prob
					if (deck21[i] == deck22[i]) 
						// pair
						prob[i] = 0.004525;
					else if (s == "s") 
						// suited
						prob[i] = 0.003016;
					else
						// not suited
						prob[i] = 0.00905;
					i++;
				}

			// initial table limit:
			table_limit = 2;
		}
		
		
		// check if the card combination is already in the deck
		private bool already (Card c1, Card c2, int end) {
			// Searches the combinations before index end-1 for c1 and c2 in either order,
			// comparing with Card.Identical.
			for (int x=0; x<end-1; x++)
				if ((deck21[x].Identical(c1) && deck22[x].Identical(c2)) || 
					(deck21[x].Identical(c2) && deck22[x].Identical(c1)))
						return true;
			return false;
		}
			
		
		
		// pre load all pocket with rank and group
		private void Pocket_lookup ()  {   
			// Cleared first because Hashtable.Add throws on a duplicate key, so a second call
			// would otherwise fail on "AA".
			ltable.Clear();                   
			// Each Pocket gets its key, a rank from 1 (strongest) to 169 and a group from 1 to 9.
			// Ranks are unique and follow the order of these lines, but groups do not always rise
			// with rank; for example, K8s has rank 37 and group 7, while T8s has rank 38 and group
			// 5.
			ltable.Add ("AA",  new Pocket("AA",  1,  1)); 
			ltable.Add ("KK",  new Pocket("KK",  2,  1)); 
			ltable.Add ("QQ",  new Pocket("QQ",  3,  1)); 
			ltable.Add ("AKs", new Pocket("AKs", 4,  1)); 
			ltable.Add ("JJ",  new Pocket("JJ",  5,  1)); 
			ltable.Add ("AQs", new Pocket("AQs", 6,  2));
			ltable.Add ("KQs", new Pocket("KQs", 7,  2)); 
			ltable.Add ("AJs", new Pocket("AJs", 8,  2)); 
			ltable.Add ("KJs", new Pocket("KJs", 9,  3)); 
			ltable.Add ("TT",  new Pocket("TT",  10, 2));
			ltable.Add ("AK",  new Pocket("AK",  11, 2));
			ltable.Add ("ATs", new Pocket("ATs", 12, 3));
			ltable.Add ("QJs", new Pocket("QJs", 13, 3));
			ltable.Add ("KTs", new Pocket("KTs", 14, 4));
			ltable.Add ("QTs", new Pocket("QTs", 15, 4));
			ltable.Add ("JTs", new Pocket("JTs", 16, 3));
			ltable.Add ("99",  new Pocket("99",  17, 3));
			ltable.Add ("AQ",  new Pocket("AQ",  18, 3));
			ltable.Add ("A9s", new Pocket("A9s", 19, 4));
			ltable.Add ("KQ",  new Pocket("KQ",  20, 4));
			ltable.Add ("88",  new Pocket("88",  21, 4));
			ltable.Add ("K9s", new Pocket("K9s", 22, 4));
			ltable.Add ("T9s", new Pocket("T9s", 23, 4));
			ltable.Add ("A8s", new Pocket("A8s", 24, 4));
			ltable.Add ("Q9s", new Pocket("Q9s", 25, 4));
			ltable.Add ("J9s", new Pocket("J9s", 26, 4));
			ltable.Add ("AJ",  new Pocket("AJ",  27, 4));

			// Keys without "s" are offsuit, and pairs never carry the suffix, matching how
			// EvalPocket and the constructor form keys.
			ltable.Add ("A5s", new Pocket("A5s", 28, 5));
			ltable.Add ("77",  new Pocket("77",  29, 5));
			ltable.Add ("A7s", new Pocket("A7s", 30, 5));
			ltable.Add ("KJ",  new Pocket("KJ",  31, 5));
			ltable.Add ("A4s", new Pocket("A4s", 32, 5));
			ltable.Add ("A3s", new Pocket("A3s", 33, 5));
			ltable.Add ("A6s", new Pocket("A6s", 34, 5));
			ltable.Add ("QJ",  new Pocket("QJ",  35, 5));
			ltable.Add ("66",  new Pocket("66",  36, 6));
			ltable.Add ("K8s", new Pocket("K8s", 37, 7));
			ltable.Add ("T8s", new Pocket("T8s", 38, 5));
			ltable.Add ("A2s", new Pocket("A2s", 39, 5));
			ltable.Add ("98s", new Pocket("98s", 40, 4));
			ltable.Add ("J8s", new Pocket("J8s", 41, 6));
			ltable.Add ("AT",  new Pocket("AT",  42, 6));
			ltable.Add ("Q8s", new Pocket("Q8s", 43, 7));
			ltable.Add ("K7s", new Pocket("K7s", 44, 7));
			ltable.Add ("KT",  new Pocket("KT",  45, 6));
			ltable.Add ("55",  new Pocket("55",  46, 6));
			ltable.Add ("JT",  new Pocket("JT",  47, 5));
			ltable.Add ("87s", new Pocket("87s", 48, 5));
			ltable.Add ("QT",  new Pocket("QT",  49, 6));
			ltable.Add ("44",  new Pocket("44",  50, 7));
			ltable.Add ("22",  new Pocket("22",  51, 7));
			ltable.Add ("33",  new Pocket("33",  52, 7));
			ltable.Add ("K6s", new Pocket("K6s", 53, 7));
			ltable.Add ("97s", new Pocket("97s", 54, 5));
			ltable.Add ("K5s", new Pocket("K5s", 55, 7));
			ltable.Add ("76s", new Pocket("76s", 56, 5));
			ltable.Add ("T7s", new Pocket("T7s", 57, 7));
			ltable.Add ("K4s", new Pocket("K4s", 58, 7));
			ltable.Add ("K2s", new Pocket("K2s", 59, 7));
			ltable.Add ("K3s", new Pocket("K3s", 60, 7));
			ltable.Add ("Q7s", new Pocket("Q7s", 61, 9));
			ltable.Add ("86s", new Pocket("86s", 62, 6));
			ltable.Add ("65s", new Pocket("65s", 63, 5));
			ltable.Add ("J7s", new Pocket("J7s", 64, 8));
			ltable.Add ("54s", new Pocket("54s", 65, 6));
			ltable.Add ("Q6s", new Pocket("Q6s", 66, 9));
			ltable.Add ("75s", new Pocket("75s", 67, 6));
			ltable.Add ("96s", new Pocket("96s", 68, 8));
			ltable.Add ("Q5s", new Pocket("Q5s", 69, 9));
			ltable.Add ("64s", new Pocket("64s", 70, 7));
			ltable.Add ("Q4s", new Pocket("Q4s", 71, 9));
			ltable.Add ("Q3s", new Pocket("Q3s", 72, 9));
			ltable.Add ("T9",  new Pocket("T9",  73, 7));
			ltable.Add ("T6s", new Pocket("T6s", 74, 8));
			ltable.Add ("Q2s", new Pocket("Q2s", 75, 9));
			ltable.Add ("A9",  new Pocket("A9",  76, 8));
			ltable.Add ("53s", new Pocket("53s", 77, 7));
			ltable.Add ("85s", new Pocket("85s", 78, 8));
			ltable.Add ("J6s", new Pocket("J6s", 79, 9));
			ltable.Add ("J9",  new Pocket("J9",  80, 7));
			ltable.Add ("K9",  new Pocket("K9",  81, 8));
			ltable.Add ("J5s", new Pocket("J5s", 82, 9));
			ltable.Add ("Q9",  new Pocket("Q9",  83, 8));
			ltable.Add ("43s", new Pocket("43s", 84, 7));
			ltable.Add ("74s", new Pocket("74s", 85, 8));
			ltable.Add ("J4s", new Pocket("J4s", 86, 9));
			ltable.Add ("J3s", new Pocket("J3s", 87, 9));
			ltable.Add ("95s", new Pocket("95s", 88, 9));
			ltable.Add ("J2s", new Pocket("J2s", 89, 9));
			ltable.Add ("63s", new Pocket("63s", 90, 9));
			ltable.Add ("A8",  new Pocket("A8",  91, 9));
			ltable.Add ("52s", new Pocket("52s", 92, 9));
			ltable.Add ("T5s", new Pocket("T5s", 93, 9));
			ltable.Add ("84s", new Pocket("84s", 94, 9));
			ltable.Add ("T4s", new Pocket("T4s", 95, 9));
			ltable.Add ("T3s", new Pocket("T3s", 96, 9));
			ltable.Add ("42s", new Pocket("42s", 97, 8));
			ltable.Add ("T2s", new Pocket("T2s", 98, 9));
			ltable.Add ("98",  new Pocket("98",  99, 7));
			ltable.Add ("T8",  new Pocket("T8",  100,8));
			ltable.Add ("A5",  new Pocket("A5",  101,9));
			ltable.Add ("A7",  new Pocket("A7",  102,9));
			ltable.Add ("73s", new Pocket("73s", 103,9));
			ltable.Add ("A4",  new Pocket("A4",  104,9));
			ltable.Add ("32s", new Pocket("32s", 105,8));
			ltable.Add ("94s", new Pocket("94s", 106,9));
			ltable.Add ("93s", new Pocket("93s", 107,9));
			ltable.Add ("J8",  new Pocket("J8",  108,8));
			ltable.Add ("A3",  new Pocket("A3",  109,9));
			ltable.Add ("62s", new Pocket("62s", 110,9));
			ltable.Add ("92s", new Pocket("92s", 111,9));
			ltable.Add ("K8",  new Pocket("K8",  112,9));
			ltable.Add ("A6",  new Pocket("A6",  113,9));
			ltable.Add ("87",  new Pocket("87",  114,8));
			ltable.Add ("Q8",  new Pocket("Q8",  115,9));
			ltable.Add ("83s", new Pocket("83s", 116,9));
			ltable.Add ("A2",  new Pocket("A2",  117,9));
			ltable.Add ("82s", new Pocket("82s", 118,9));
			ltable.Add ("97",  new Pocket("97",  119,9));
			ltable.Add ("72s", new Pocket("72s", 120,9));
			ltable.Add ("76",  new Pocket("76",  121,9));
			ltable.Add ("K7",  new Pocket("K7",  122,9));
			ltable.Add ("65",  new Pocket("65",  123,9));
			ltable.Add ("T7",  new Pocket("T7",  124,9));
			ltable.Add ("K6",  new Pocket("K6",  125,9));
			ltable.Add ("86",  new Pocket("86",  126,9));
			ltable.Add ("54",  new Pocket("54",  127,9));
			ltable.Add ("K5",  new Pocket("K5",  128,9));
			ltable.Add ("J7",  new Pocket("J7",  129,9));
			ltable.Add ("75",  new Pocket("75",  130,9));
			ltable.Add ("Q7",  new Pocket("Q7",  131,9));
			ltable.Add ("K4",  new Pocket("K4",  132,9));
			ltable.Add ("K3",  new Pocket("K3",  133,9));
			ltable.Add ("96",  new Pocket("96",  134,9));
			ltable.Add ("K2",  new Pocket("K2",  135,9));
			ltable.Add ("64",  new Pocket("64",  136,9));
			ltable.Add ("Q6",  new Pocket("Q6",  137,9));
			ltable.Add ("53",  new Pocket("53",  138,9));
			ltable.Add ("85",  new Pocket("85",  139,9));
			ltable.Add ("T6",  new Pocket("T6",  140,9));
			ltable.Add ("Q5",  new Pocket("Q5",  141,9));
			ltable.Add ("43",  new Pocket("43",  142,9));
			ltable.Add ("Q4",  new Pocket("Q4",  143,9));
			ltable.Add ("Q3",  new Pocket("Q3",  144,9));
			ltable.Add ("74",  new Pocket("74",  145,9));
			ltable.Add ("Q2",  new Pocket("Q2",  146,9));
			ltable.Add ("J6",  new Pocket("J6",  147,9));
			ltable.Add ("63",  new Pocket("63",  148,9));
			ltable.Add ("J5",  new Pocket("J5",  149,9));
			ltable.Add ("95",  new Pocket("95",  150,9));
			ltable.Add ("52",  new Pocket("52",  151,9));
			ltable.Add ("J4",  new Pocket("J4",  152,9));
			ltable.Add ("J3",  new Pocket("J3",  153,9));
			ltable.Add ("42",  new Pocket("42",  154,9));
			ltable.Add ("J2",  new Pocket("J2",  155,9));
			ltable.Add ("84",  new Pocket("84",  156,9));
			ltable.Add ("T5",  new Pocket("T5",  157,9));
			ltable.Add ("T4",  new Pocket("T4",  158,9));
			ltable.Add ("32",  new Pocket("32",  159,9));
			ltable.Add ("T3",  new Pocket("T3",  160,9));
			ltable.Add ("73",  new Pocket("73",  161,9));
			ltable.Add ("T2",  new Pocket("T2",  162,9));
			ltable.Add ("62",  new Pocket("62",  163,9));
			ltable.Add ("94",  new Pocket("94",  164,9));
			ltable.Add ("93",  new Pocket("93",  165,9));
			ltable.Add ("92",  new Pocket("92",  166,9));
			ltable.Add ("83",  new Pocket("83",  167,9));
			ltable.Add ("82",  new Pocket("82",  168,9));
			ltable.Add ("72",  new Pocket("72",  169,9));
		}


		
		// current table limit
		public float TableLimit ()  {
			// Maps the stored index to a limit amount; any index outside 0..7 falls through to 1,
			// the same value as index 2.
			switch(table_limit)  {
			case 0:
				return 0.25f;
			case 1:
				return 0.5f;
			case 2:
				return 1;
			case 3:
				return 2;
			case 4:
				return 3;
			case 5:
				return 5;
			case 6:
				return 10;
			case 7:
				return 15;
			}
			return 1;
		}

	  	// check and get ranking for pocket hand

		public short EvalPocket (Card c1, Card c2, ref short group)  {
			string p;

			// The card with the greater Value goes first, as in the ltable keys; on equal values
			// c2 goes first, which gives the same text for a pair.
			if (c1.Value > c2.Value)
				p = c1.AsNum() + c2.AsNum();
			else
				p = c2.AsNum() + c1.AsNum();

			if (c1.Suit == c2.Suit)
				p = p + "s";
			
			// When the key is found, the group is written through the ref parameter and the rank
			// is returned; otherwise 0 is returned and group is left unchanged. For example, if
			// AsNum gives "A" and "K" for a suited ace and king, the key is "AKs", which yields
			// rank 4 and group 1.
			if (ltable[p] != null)  {
				group = ((Pocket)ltable[p]).Group;
				return ((Pocket)ltable[p]).Rank;
			}

			return 0;
		}

		// deliver the top suitable card from the deck - if too low to be played, discard
		// and get another until two suitable cards can be played. Playable defined as the 
		// rank of the next pocket card for the house specified
		
		public Card[] GetPlayablePocket (Deck deck, int threshold) {
			Card[] h = new Card[2];
			short group=0;
			bool ok=false;
			
			// Draws two cards and accepts them when their rank is at most threshold. Since rank 1
			// is strongest, threshold 20 accepts ranks 1 to 20, and an unranked pair (rank 0) is
			// always accepted. Otherwise Remove is called on both cards and the loop draws again
			// until a pair passes.
			do {
				h[0] = deck.GetACard();
				h[1] = deck.GetACard();
				if (EvalPocket (h[0], h[1], ref group) > threshold) {
					// discard the cards - get new ones
					deck.Remove (h[0]);
					deck.Remove (h[1]);
				} else 
					// ok to go
					ok = true;
			} while (!ok);

			return h;
		}

		
		


		// evaluate the odds for my cards in the flop. return new + old odds
		// run straight eval versus each hole combo in the deck
		public float EvalFlop (Card c1, Card c2, Card c3, Card h1, Card h2, int threshold)
		{
				// better receives the Smart evaluation's beatem count and worse its losem count.
				float better = 0;
				float worse = 0;

				// standard statistics
				EvalTwoCardsSmart(c1,c2,c3,h1,h2,ref better, ref worse, threshold);
													
				// Share of counted opponent combinations the player beats or ties; for example,
				// 900 beaten against 100 better gives 0.9. If nothing was counted, this is 0/0,
				// which gives NaN.
				P[0] = better / (better + worse);
				
				// recorrect
				standing = 0;
				// For each combination the player beats, Recount assumes an opponent holds it and
				// recomputes the beaten share over the combinations left, then averages the result
				// into P[1]. The arguments pass worse before better, so Recount's b starts at the
				// count of stronger combinations, the ones flagged winning.
				for (int i=0; i < HOLES; i++)
					if (losing[i])
						Recount (worse, better, deck21[i], deck22[i]);
										
				// fill in equiv probs for each opponent
				P[2] = P[0];
				// P[2] is the heads-up chance, and each further player multiplies by P[1]; for
				// example, P[0] = 0.9 and P[1] = 0.88 give P[3] = 0.792 and P[4] = 0.697.
				for (int i=3; i <= 10; i++)
					P[i] = P[i-1] * P[1];
				
				// With _Players = 2 this returns P[0]; with 1 it returns P[1] alone.
				return P[_Players];
		}
		
		
		// evaluate the odds for my cards in the turn. return new + old odds
		// run straight eval versus each hole combo in the deck
		public float EvalTurn (Card c1, Card c2, Card c3, Card c4, Card h1, Card h2, int threshold)
		{
			float better = 0;
			float worse = 0;

			// standard statistics
			EvalTwoCardsSmart(c1,c2,c3,c4,h1,h2,ref better, ref worse, threshold);
												
			P[0] = better / (better + worse);

			// recorrect
			standing = 0;
			// Same pass as on the flop, but RecountSmart also ignores combinations ranked above
			// threshold.
			for (int i=0; i < HOLES; i++)
				if (losing[i])
					RecountSmart (worse, better, deck21[i], deck22[i], threshold);

			// fill in equiv probs for each opponent
			P[2] = P[0];
			for (int i=3; i <= 10; i++)
				P[i] = P[i-1] * P[1];
			
			return P[_Players];
		}
		

		
		// decrement the better/ worse counters by any cards in the hand
		// of those worse hands, advance the probability by the original
		// hand before decrementing it; and point out those hands that
		// are now at parity; and add these back in the total count
		public void Recount(float better, float worse, Card c1, Card c2) 	{ 
			// Given the callers' argument order, b starts at the number of stronger opponent
			// combinations and w at the number the player beats.
			float b = better;
			float w = worse;
			int i;
			
			// Drops every counted combination that shares a card with c1 or c2, since the assumed
			// opponent holds those cards. For example, with b = 100 and w = 900, losing 8 stronger
			// and 40 beaten combinations leaves 860 / (92 + 860), about 0.903.
			for (i=0; i < HOLES; i++) {
				if (winning[i]) {
					if (deck21[i].Identical(c1) || deck21[i].Identical(c2) || 
						deck22[i].Identical(c1) || deck22[i].Identical(c2))
							b--;
				} else if (losing[i])
					if (deck21[i].Identical(c1) || deck21[i].Identical(c2) || 
						deck22[i].Identical(c1) || deck22[i].Identical(c2))
							w--;
			}
						
			// recompute it based on the new totals (better and worse)
			float evalMe = w / (b + w);
						
			// advance the running average of the odds
			P[1] *= standing;
			// Running mean: scale the old mean back up to a sum, add the new sample, then divide
			// by the new count. For example, samples 0.8 and then 0.6 give 0.8 and then (0.8 +
			// 0.6) / 2 = 0.7. This needs standing and P[1] both at 0 before the first sample,
			// which the callers and the EvalTwoCards reset provide.
			P[1] = (P[1] + evalMe) / ++standing;
		}
		

		// evaluate the odds for my cards in the RIVER. return everything
		// by reference because we need the winning hands for a raise
		// modifying effect. also precalc probabilities for each -- note
		// recount bit!
		public float EvalRiver (Card c1, Card c2, Card c3, Card c4, Card c5, Card h1, Card h2, ref Hand MyHand, bool recount, int threshold)
		{
				// standard statistics
				float better = 0;
				float worse = 0;
							
				EvalTwoCardsSmart(c1,c2,c3,c4,c5,h1,h2,ref better, ref worse, threshold);

				P[0] = better / (better + worse);

				// recorrect		
				if (recount) {
					standing = 0;
					for (int i=0; i < HOLES; i++)
						if (losing[i])
							RecountSmart (worse, better, deck21[i], deck22[i], threshold);
				}	
							

				// fill in equiv probs for each opponent
				P[2] = P[0];
				// Without a recount, P[1] is still 0 from the reset, so P[3..10] come out 0 and
				// only a two-player count gets a nonzero result.
				for (int i=3; i <= 10; i++)
					P[i] = P[i-1] * P[1];
				
				return P[_Players];
		}



		// decrement the better/ worse counters by any cards in the hand
		// of those worse hands, advance the probability by the original
		// hand before decrementing it; and point out those hands that
		// are now at parity; and add these back in the total count
		
		public void RecountSmart(float better, float worse, Card c1, Card c2, int threshold) 	
		{ 
			// Works like Recount but only looks at combinations ranked at most threshold. The
			// Smart evaluations flag only ranks below threshold, so a combination ranked exactly
			// at threshold has neither flag and changes nothing.
			float b = better;
			float w = worse;
			int i;
			
			for (i=0; i < HOLES; i++) 
				if (ranks[i] <= threshold)
				{
					if (winning[i]) {
						if (deck21[i].Identical(c1) || deck21[i].Identical(c2) || 
							deck22[i].Identical(c1) || deck22[i].Identical(c2))
						b--;
					} else if (losing[i])
						if (deck21[i].Identical(c1) || deck21[i].Identical(c2) || 
							deck22[i].Identical(c1) || deck22[i].Identical(c2))
						w--;
				}
						
			// recompute it based on the new totals (better and worse)
			float evalMe = w / (b + w);
						
			// advance the running average of the odds
			P[1] *= standing;
			P[1] = (P[1] + evalMe) / ++standing;
		}
		
		
		
		
		/// <summary>
		/// Counts every opponent combination that shares no card with the seven dealt cards: losem
		/// when its best five beats the player's, beatem otherwise. Unlike the Smart overloads, it
		/// counts regardless of rank and never touches _nuts.
		/// </summary>
		public void EvalTwoCards(Card c1, Card c2, Card c3, Card c4, Card c5, Card h1, Card h2, ref float beatem, ref float losem)
		{
			int i=0;
			// Dealt cards, used to skip opponent combinations that reuse one; ArrayList.Contains
			// matches through Equals.
			ArrayList c = new ArrayList();
			c.Add(c1);
			c.Add(c2);
			c.Add(c3);
			c.Add(c4);
			c.Add(c5);
			c.Add(h1);
			c.Add(h2);
		
			// clear the better_hands list
			better_hands.Reset();

			// reset the winning/losing list
			for (i=0; i < HOLES; i++)
				winning[i] = losing[i] = false;
					
			// reset the probabilities array
			for (i=0; i <= 10; i++)
				P[i] = 0;
			
			// reset the counters and bests for evaluation
			beatem = losem = 0;
			// worst_hand holds the player's own best five from the board plus h1 and h2; every
			// opponent combination is compared against it.
			Hand worst_hand = BestOfSeven(c1,c2,c3,c4,c5,h1,h2);
			
			// loop through the entire 1326 hole card combinations
			// and count up the losem's and beatem's. cards that already
			// are delt are skipped!
			
			for (i=0; i < HOLES; i++) {
			
				// skip out of these delt
				if (c.Contains(deck21[i]) || c.Contains(deck22[i]))
					continue;
				
                // The opponent's hand is the best five from the same board plus that combination.
                Hand best_hand = BestOfSeven(c1, c2, c3, c4, c5, deck21[i], deck22[i]);
				
				// The comparison is strict, so an opponent that only ties counts toward beatem.
				if (best_hand > worst_hand) {
					losem++;
					winning[i] = true;
					better_hands.AddPair(deck21[i],deck22[i]);
				} else {
					beatem++;
					losing[i] = true;
				}
			}
		}
		
		/// <summary>
		/// Like EvalTwoCards, but only combinations ranked below threshold are counted and flagged.
		/// Threshold 20 counts ranks 1 to 19 plus unranked (rank 0) combinations, while threshold 0
		/// counts nothing and leaves both totals at 0.
		/// </summary>
		public void EvalTwoCardsSmart(Card c1, Card c2, Card c3, Card c4, Card c5, Card h1, Card h2, ref float beatem, ref float losem, int threshold)
		{
			int i=0;
			ArrayList c = new ArrayList();
			c.Add(c1);
			c.Add(c2);
			c.Add(c3);
			c.Add(c4);
			c.Add(c5);
			c.Add(h1);
			c.Add(h2);
		
			// clear the better_hands list
			better_hands.Reset();

			// reset the winning/losing list
			for (i=0; i < HOLES; i++)
				winning[i] = losing[i] = false;
					
			// reset the probabilities array
			for (i=0; i <= 10; i++)
				P[i] = 0;
			
			// reset the counters and bests for evaluation
			beatem = losem = 0;
			Hand worst_hand = BestOfSeven(c1,c2,c3,c4,c5,h1,h2);
			
			// loop through the entire 1326 hole card combinations
			// and count up the losem's and beatem's. cards that already
			// are delt are skipped!
			
			for (i=0; i < HOLES; i++) {
			
				// skip out of these delt
				if (c.Contains(deck21[i]) || c.Contains(deck22[i]))
					continue;
				
                Hand best_hand = BestOfSeven(c1, c2, c3, c4, c5, deck21[i], deck22[i]);
				
				if (best_hand > worst_hand) {
					if (ranks[i] < threshold) 
					{
						losem++;
						winning[i] = true;
					}
					// better_hands records every stronger combination whatever its rank, so it can
					// hold pairs the counts ignore.
					better_hands.AddPair(deck21[i],deck22[i]);
				} else if (ranks[i] < threshold) {
					beatem++;
					losing[i] = true;
				}
			}
			// _nuts is true when no counted combination beats the player, even if uncounted ones
			// in better_hands do.
			_nuts = (losem == 0);
		}
		
		
		
		/// <summary>
		/// Turn version: with four board cards, each side's hand is the best five of six cards.
		/// </summary>
		public void EvalTwoCardsSmart(Card c1, Card c2, Card c3, Card c4, Card h1, Card h2, ref float beatem, ref float losem, int threshold)
		{
			int i=0;
			ArrayList c = new ArrayList();
			c.Add(c1);
			c.Add(c2);
			c.Add(c3);
			c.Add(c4);
			c.Add(h1);
			c.Add(h2);
			
			// clear the better_hands list
			better_hands.Reset();

			// reset the winning/losing list
			for (i=0; i < HOLES; i++)
				winning[i] = losing[i] = false;
					
			// reset the probabilities array
			for (i=0; i <= 10; i++)
				P[i] = 0;
			
			// reset the counters and bests for evaluation
			beatem = losem = 0;
			Hand worst_hand = BestOfSix(c1,c2,c3,c4,h1,h2);
			
			// loop through the entire 1326 hole card combinations
			// and count up the losem's and beatem's. cards that already
			// are delt are skipped!
			
			for (i=0; i < HOLES; i++) {
			
				// skip out of these delt
				if (c.Contains(deck21[i]) || c.Contains(deck22[i]))
					continue;

				// Opponent's best five of the four board cards plus the combination, compared with
				// the player's best five of six.
				Hand best_hand = BestOfSix(c1,c2,c3,c4,deck21[i],deck22[i]);
				
				if (best_hand > worst_hand) {
					if (ranks[i] < threshold) 
					{
						losem++;
						winning[i] = true;
					}
					better_hands.AddPair(deck21[i],deck22[i]);
				} else if (ranks[i] < threshold) {
					beatem++;
					losing[i] = true;
				}
			}
			_nuts = (losem == 0);
		}
		
		// evaluation for flop version, none the less generic
		public void EvalTwoCardsSmart(Card c1, Card c2, Card c3, Card h1, Card h2, ref float beatem, ref float losem, int threshold)
		{
			int i=0;
			ArrayList c = new ArrayList();
			c.Add(c1);
			c.Add(c2);
			c.Add(c3);
			c.Add(h1);
			c.Add(h2);
		
			// clear the better_hands list
			better_hands.Reset();

			// reset the winning/losing list
			for (i=0; i < HOLES; i++)
				winning[i] = losing[i] = false;
					
			// reset the probabilities array
			for (i=0; i <= 10; i++)
				P[i] = 0;
			
			// reset the counters and bests for evaluation
			beatem = losem = 0;
			// With three board cards each side has exactly five cards, so Hand.Set on them is the
			// hand itself and no best-of search is needed; best_hand is refilled through Set on
			// every pass.
			Hand worst_hand = new Hand();
			Hand best_hand = new Hand();
			worst_hand.Set(c1,c2,c3,h1,h2);
			
			// loop through the entire 1326 hole card combinations
			// and count up the losem's and beatem's. cards that already
			// are delt are skipped!
			
			for (i=0; i < HOLES; i++) {
			
				// skip out of these delt
				if (c.Contains(deck21[i]) || c.Contains(deck22[i]))
					continue;
				
				best_hand.Set(c1,c2,c3,deck21[i],deck22[i]);
				
				if (best_hand > worst_hand) {
					if (ranks[i] < threshold) 
					{
						losem++;
						winning[i] = true;
					}
					better_hands.AddPair(deck21[i],deck22[i]);
				} else if (ranks[i] < threshold) {
					beatem++;
					losing[i] = true;
				}
			}
			_nuts = (losem == 0);
		}
		
		
		// return the top five cards out of 7 cards to play:
		public static Hand BestOfSeven(Card c1, Card c2, Card c3, Card c4, Card c5, Card c6, Card c7) {
			
			// Tries all 21 five-card subsets of the seven cards and keeps the one Hand's >
			// operator ranks highest; on a tie the earlier subset stays.
			Hand best = new Hand();
			Hand compare = new Hand();
			
			// set for the post-flop hand.
			// this first one will cover the pre-flop state, or state that default to the board.

			best.Set(c1,c2,c3,c4,c5);
			// best takes compare's cards through Set rather than its reference, because compare is
			// overwritten at every following step.
			compare.Set(c1,c2,c3,c4,c6);
			
			// lets the compare hand struct handle the comparison for us
			if (compare > best)
				best.Set(compare.Cards[0],compare.Cards[1],compare.Cards[2],compare.Cards[3],compare.Cards[4]);
			
			compare.Set(c1,c2,c3,c4,c7);
			if (compare > best)
				best.Set(compare.Cards[0],compare.Cards[1],compare.Cards[2],compare.Cards[3],compare.Cards[4]);
			
			compare.Set(c1,c2,c3,c6,c7);
			if (compare > best)
				best.Set(compare.Cards[0],compare.Cards[1],compare.Cards[2],compare.Cards[3],compare.Cards[4]);
			
			compare.Set(c1,c2,c3,c5,c7);
			if (compare > best)
				best.Set(compare.Cards[0],compare.Cards[1],compare.Cards[2],compare.Cards[3],compare.Cards[4]);
			
			compare.Set(c1,c2,c3,c5,c6);
			if (compare > best)
				best.Set(compare.Cards[0],compare.Cards[1],compare.Cards[2],compare.Cards[3],compare.Cards[4]);
			
			compare.Set(c1,c2,c5,c6,c7);
			if (compare > best)
				best.Set(compare.Cards[0],compare.Cards[1],compare.Cards[2],compare.Cards[3],compare.Cards[4]);

			compare.Set(c1,c2,c4,c6,c7);
			if (compare > best)
				best.Set(compare.Cards[0],compare.Cards[1],compare.Cards[2],compare.Cards[3],compare.Cards[4]);

			compare.Set(c1,c2,c4,c5,c6);
			if (compare > best)
				best.Set(compare.Cards[0],compare.Cards[1],compare.Cards[2],compare.Cards[3],compare.Cards[4]);

			compare.Set(c1,c2,c4,c5,c7);
			if (compare > best)
				best.Set(compare.Cards[0],compare.Cards[1],compare.Cards[2],compare.Cards[3],compare.Cards[4]);

			compare.Set(c1,c2,c3,c4,c6);
			if (compare > best)
				best.Set(compare.Cards[0],compare.Cards[1],compare.Cards[2],compare.Cards[3],compare.Cards[4]);

			compare.Set(c1,c4,c5,c6,c7);
			if (compare > best)
				best.Set(compare.Cards[0],compare.Cards[1],compare.Cards[2],compare.Cards[3],compare.Cards[4]);

			compare.Set(c1,c3,c5,c6,c7);
			if (compare > best)
				best.Set(compare.Cards[0],compare.Cards[1],compare.Cards[2],compare.Cards[3],compare.Cards[4]);

			compare.Set(c1,c3,c4,c6,c7);
			if (compare > best)
				best.Set(compare.Cards[0],compare.Cards[1],compare.Cards[2],compare.Cards[3],compare.Cards[4]);

			compare.Set(c1,c3,c4,c5,c7);
			if (compare > best)
				best.Set(compare.Cards[0],compare.Cards[1],compare.Cards[2],compare.Cards[3],compare.Cards[4]);

			compare.Set(c1,c3,c4,c5,c6);
			if (compare > best)
				best.Set(compare.Cards[0],compare.Cards[1],compare.Cards[2],compare.Cards[3],compare.Cards[4]);

			compare.Set(c3,c4,c5,c6,c7);
			if (compare > best)
				best.Set(compare.Cards[0],compare.Cards[1],compare.Cards[2],compare.Cards[3],compare.Cards[4]);

			compare.Set(c2,c4,c5,c6,c7);
			if (compare > best)
				best.Set(compare.Cards[0],compare.Cards[1],compare.Cards[2],compare.Cards[3],compare.Cards[4]);

			compare.Set(c2,c3,c5,c6,c7);
			if (compare > best)
				best.Set(compare.Cards[0],compare.Cards[1],compare.Cards[2],compare.Cards[3],compare.Cards[4]);

			compare.Set(c2,c3,c4,c6,c7);
			if (compare > best)
				best.Set(compare.Cards[0],compare.Cards[1],compare.Cards[2],compare.Cards[3],compare.Cards[4]);

			compare.Set(c2,c3,c4,c6,c7);
			if (compare > best)
				best.Set(compare.Cards[0],compare.Cards[1],compare.Cards[2],compare.Cards[3],compare.Cards[4]);

			compare.Set(c2,c3,c4,c5,c7);
			if (compare > best)
				best.Set(compare.Cards[0],compare.Cards[1],compare.Cards[2],compare.Cards[3],compare.Cards[4]);

			compare.Set(c2,c3,c4,c5,c6);
			if (compare > best)
				best.Set(compare.Cards[0],compare.Cards[1],compare.Cards[2],compare.Cards[3],compare.Cards[4]);

			return best;			
		}
		
		
		/// <summary>
		/// Starts from best_six, taken as the best five of c1..c6, and tries only the 15 subsets
		/// that include c7, since every subset without c7 is already covered by best_six.
		/// </summary>
		public Hand BestOfSevenLocked(Card c1, Card c2, Card c3, Card c4, Card c5, Card c6, Card c7, Hand best_six) {
			Hand best = new Hand();
			Hand compare = new Hand();

			// best takes best_six's and compare's cards rather than their references, as in BestOfSeven.
			best.Set(best_six.Cards[0],best_six.Cards[1],best_six.Cards[2],best_six.Cards[3],best_six.Cards[4]);
			compare.Set(c1,c2,c3,c4,c7);
			
			if (compare > best)
				best.Set(compare.Cards[0],compare.Cards[1],compare.Cards[2],compare.Cards[3],compare.Cards[4]);
			
			compare.Set(c1,c2,c3,c6,c7);
			if (compare > best)
				best.Set(compare.Cards[0],compare.Cards[1],compare.Cards[2],compare.Cards[3],compare.Cards[4]);
			
			compare.Set(c1,c2,c3,c5,c7);
			if (compare > best)
				best.Set(compare.Cards[0],compare.Cards[1],compare.Cards[2],compare.Cards[3],compare.Cards[4]);
			
			compare.Set(c1,c2,c5,c6,c7);
			if (compare > best)
				best.Set(compare.Cards[0],compare.Cards[1],compare.Cards[2],compare.Cards[3],compare.Cards[4]);

			compare.Set(c1,c2,c4,c6,c7);
			if (compare > best)
				best.Set(compare.Cards[0],compare.Cards[1],compare.Cards[2],compare.Cards[3],compare.Cards[4]);

			compare.Set(c1,c2,c4,c5,c7);
			if (compare > best)
				best.Set(compare.Cards[0],compare.Cards[1],compare.Cards[2],compare.Cards[3],compare.Cards[4]);

			compare.Set(c1,c4,c5,c6,c7);
			if (compare > best)
				best.Set(compare.Cards[0],compare.Cards[1],compare.Cards[2],compare.Cards[3],compare.Cards[4]);

			compare.Set(c1,c3,c5,c6,c7);
			if (compare > best)
				best.Set(compare.Cards[0],compare.Cards[1],compare.Cards[2],compare.Cards[3],compare.Cards[4]);

			compare.Set(c1,c3,c4,c6,c7);
			if (compare > best)
				best.Set(compare.Cards[0],compare.Cards[1],compare.Cards[2],compare.Cards[3],compare.Cards[4]);

			compare.Set(c1,c3,c4,c5,c7);
			if (compare > best)
				best.Set(compare.Cards[0],compare.Cards[1],compare.Cards[2],compare.Cards[3],compare.Cards[4]);

			compare.Set(c3,c4,c5,c6,c7);
			if (compare > best)
				best.Set(compare.Cards[0],compare.Cards[1],compare.Cards[2],compare.Cards[3],compare.Cards[4]);

			compare.Set(c2,c4,c5,c6,c7);
			if (compare > best)
				best.Set(compare.Cards[0],compare.Cards[1],compare.Cards[2],compare.Cards[3],compare.Cards[4]);

			compare.Set(c2,c3,c5,c6,c7);
			if (compare > best)
				best.Set(compare.Cards[0],compare.Cards[1],compare.Cards[2],compare.Cards[3],compare.Cards[4]);

			compare.Set(c2,c3,c4,c6,c7);
			if (compare > best)
				best.Set(compare.Cards[0],compare.Cards[1],compare.Cards[2],compare.Cards[3],compare.Cards[4]);

			compare.Set(c2,c3,c4,c6,c7);
			if (compare > best)
				best.Set(compare.Cards[0],compare.Cards[1],compare.Cards[2],compare.Cards[3],compare.Cards[4]);

			compare.Set(c2,c3,c4,c5,c7);
			if (compare > best)
				best.Set(compare.Cards[0],compare.Cards[1],compare.Cards[2],compare.Cards[3],compare.Cards[4]);

			return best;			
		}
		
		
		// return the top five cards out of 6 cards to play
		public static Hand BestOfSix(Card c1, Card c2, Card c3, Card c4, Card c5, Card c6) {
			
			// Tries all six five-card subsets, one per omitted card, and copies the winning
			// subset's cards straight from the arguments into best.
			Hand best = new Hand();
			Hand compare = new Hand();
			
			// set for the post-flop hand.
			// this first one will cover the pre-flop state, or state that default to the board.

			best.Set(c1,c2,c3,c4,c5);
			compare.Set(c1,c2,c3,c4,c6);
			
			// lets the compare hand struct handle the comparison for us
			if (compare > best)
				best.Set(c1,c2,c3,c4,c6);
			
			compare.Set(c1,c2,c3,c5,c6);
			if (compare > best)
				best.Set(c1,c2,c3,c5,c6);
			
			compare.Set(c1,c2,c4,c5,c6);
			if (compare > best)
				best.Set(c1,c2,c4,c5,c6);

			compare.Set(c1,c3,c4,c5,c6);
			if (compare > best)
				best.Set(c1,c3,c4,c5,c6);
			
			compare.Set(c2,c3,c4,c5,c6);
			if (compare > best)
				best.Set(c2,c3,c4,c5,c6);

			return best;			
		}
	
	}
}
