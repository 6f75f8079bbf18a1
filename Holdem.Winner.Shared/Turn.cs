/*
 * Adds the fourth board card to the flop state held by Flop and answers board and hand questions
 * from it. The constructor inserts c4 into b1..b4 by rank and caches the best hand of the four
 * board and two hole cards with its score, which the category properties read. The two simulations
 * repeatedly draw a random river and opponent pockets, score every seven-card hand, and count how
 * often the player's hand is not beaten.
 */
using System;

namespace Holdem.Winner.Shared
{
    /// <summary>
    /// Post-flop action, after the turn card.
    /// </summary>
    public class Turn : Flop
	{
		protected Card b4;

		public Turn(Card c1, Card c2, Card c3, Card c4, Card p1, Card p2) : 
			base(c1, c2, c3, p1, p2)
		{

			// b1..b3 come from the base constructor; c4 is compared from the bottom up and each
			// lower card shifts down one place. E.g. b1..b3 = K,9,4 and c4 = 10 give K,10,9,4, the
			// descending order the pair, trips and run checks below rely on.
			if (c4 > b3)
			{
				b4 = b3;
				if (c4 > b2)
				{
					b3 = b2;
					if (c4 > b1)
					{
						b2 = b1;
						b1 = c4;
					}
					else
					{
						b2 = c4;
					}
				}
				else
				{
					b3 = c4;
				}
			}
			else
			{
				b4 = c4;
			}

			// The score is computed once here; the category properties only compare it with the
			// BASE multiples of Hand.
			this.combined = Globals.BestOfSix(c1, c2, c3, c4, p1, p2);
			this.myValue  = this.combined.Value();
		}

		public override Hand TheHand	{
			get {
				return combined;
			}
		}

		public override bool TripledB		{
			get {
				return (this.IsTripled() != Values.Nothing);
			}
		}
		public override Values TripledV	{
			get {
				return this.IsTripled();
			}
		}
		public override bool PairedB		{
			get {
				return (this.IsPaired() != Values.Nothing);
			}
		}
		public override Values PairedV		{
			get {
				return this.IsPaired();
			}
		}
		public override bool ThreeInARowB	{
			get {
				return this.ThreeInARow();
			}
		}
		public override int SameSuitI		{
			get {
				return this.SameSuit();
			}
		}
		public override int MissingInFlushI{
			get {
				return this.MissingInFlush();
			}
		}
		public override bool TopPairB		{
			get {
				return (this.TopPair() != Values.Nothing);
			}
		}
		public override Values TopPairV		{
			get {
				return this.TopPair();
			}
		}
		public override bool TwoPairsB		{
			get {
				return this.TwoPairs();
			}
		}
		public override bool AnyPairB		{
			get {
				return this.AnyPair();
			}
		}
		public override bool PocketPairB	{
			get {
				return this.PocketPair();
			}
		}
		public override bool SetB			{
			get {
				return (this.Set() != Values.Nothing);
			}
		}
		public override Values SetV			{
			get {
				return this.Set();
			}
		}
		public override bool TripsB		{
			get {
				return (this.Trips() != Values.Nothing);
			}
		}
		public override Values TripsV		{
			get {
				return this.Trips();
			}
		}
		public override int OvercardsI		{
			get {
				return this.Overcards();
			}
		}

		public override bool Straight		{
			get {
				// Each category is the band [n*BASE, (n+1)*BASE), e.g. a straight with top index 7
				// scores ST_VALUE + 7.
				return myValue >= Hand.ST_VALUE && myValue < Hand.FL_VALUE;
			}
		}
		public override bool Flush			{
			get {
				return myValue >= Hand.FL_VALUE && myValue < Hand.FH_VALUE;
			}
		}
		public override bool FullHouse		{
			get {
				return myValue >= Hand.FH_VALUE && myValue < Hand.FK_VALUE;
			}
		}
		public override bool FourKind		{
			get {
				return myValue >= Hand.FK_VALUE && myValue < Hand.SF_VALUE;
			}
		}
		public override bool StraightFlush	{
			get {
				return myValue >= Hand.SF_VALUE;
			}
		}
		#region Helper_Functions
		public override   	bool TwoPairs()	
		{
			// Each hole card, independently, must compare equal to at least one of the four board
			// cards; a pocket pair matching the board is a set, not two pairs.
			if (!PocketPair() && (h1 == b1 || h1 == b2 || h1 == b3 || h1 == b4) &&
				(h2 == b1 || h2 == b2 || h2 == b3 || h2 == b4)) 
			{
				return true;
			}
			return false;
		}
		
		public override  Values Set() 
		{
			// Needs a pocket pair and h1 matching a board card; returns that card's Value, else
			// Nothing.
			if (PocketPair()) 
			{
				if (h1 == b1 || h1 == b2 || h1 == b3 || h1 == b4) 
				{
					return h1.Value;
				}
			}
			return Values.Nothing;
		}
		
		public override int SameSuit()
		{
			// All four board cards count.
			return SameSuit(new Card[] {b1, b2, b3, b4});
		}

		public bool FourInARow() 	
		{				
			// b2, b3, b4 must run in sequence; then either b1 extends it on top, or b4 is a Two
			// and b1 an ace, the ace-low case.
			if (!b2.Consecutive(b3) || !b3.Consecutive(b4)) 
			{
				return false;
			}
			return b1.Consecutive(b2) || ((b4.Value==Values.Two)
					&& (b1.Value==Values.Ace));
		}


		public override bool PossibleStraight() 
		{
			/* due to the changes in ThreeInARown algorithm
			   this improves the speed since it covers
			   border cases (4T| |AA instead of all combinations) */
			if (b1 == b2) 
			{
				return StraightQualify(b1, b3, b4);
			}
			if (b2 == b3) 
			{
				return StraightQualify(b1, b3, b4);
			} 
			if (b3 == b4) 
			{
				return StraightQualify(b1, b2, b3);
			} 
			
			return StraightQualify(b1, b2, b3) 
				|| StraightQualify(b2, b3, b4);
			
		}


		public override  Values IsPaired() 
		{
			// A tripled board reports no pair; otherwise the first equal neighbour from the top
			// wins, so with two board pairs the higher one is returned.
			if (IsTripled()!=Values.Nothing) 
			{
				return Values.Nothing;
			}
			if (b1 == b2) 
			{
				return b1.Value;
			}
			if (b2 == b3) 
			{
				return b2.Value;
			}
			if (b3 == b4) 
			{
				return b3.Value;
			}
			return Values.Nothing;
		}


		public override  Values IsTripled() 
		{
			// Equal ranks sit next to each other on the sorted board, so trips must fill b1..b3 or
			// b2..b4.
			if (b1.Value == b2.Value && b2.Value == b3.Value) 
			{
				return b1.Value;
			} 
			if (b2.Value == b3.Value && b3.Value == b4.Value) 
			{
				return b2.Value;
			}
			return Values.Nothing;
		}


		#endregion

		public string RunSimulation(int pl, ref double potwin) 
		{
			Card card2;
			Deck simul = new Deck();

			// The six known cards; after each Reset they go to AddUsed before any draw.
			System.Collections.ArrayList usedcards = new System.Collections.ArrayList();
			usedcards.Add(b1);
			usedcards.Add(b2);
			usedcards.Add(b3);
			usedcards.Add(b4);
			usedcards.Add(h1);
			usedcards.Add(h2);
			
			// Fixed sample size; the 0.1 step used below equals 100 / iter and must change with
			// it.
			int iter    = 1000;
			int winners = 0;	
			int   i,j;
			// Tally filled by _UpdateWinners from each winning hand and read back through
			// winner_desc by index 0-9.
			int [] wins = new int[10];

			Hand  h;
			Hand [] opponents;

			Card []	my7;
			Card []	opponent;
			Card [] all7;
			bool	swin;
			
			for (i = 0; i < iter; i++)  
			{	
				simul.Reset();	
				simul.AddUsed(usedcards);
				// card2 is the drawn river, so each board is the real four cards plus one random
				// card.
				card2 = simul.GetACard();

				// calc its own hand
				opponents = new Hand[10];
				my7 = new Card[] {b1, b2, b3, b4, card2, h1, h2};
				h = ExtendedHand.BestOfSeven(my7);

				// calc other hands
				for (j=0; j  < pl; j++) 
				{
					// Every opponent's pocket comes from the same deck, with 85 passed to
					// GetPlayablePocket for all of them.
					opponent = glob.GetPlayablePocket(simul, 85);
					all7 = new Card[] {b1, b2, b3, b4, card2, opponent[0], opponent[1]};
					opponents[j] = ExtendedHand.BestOfSeven(all7);
				}
				
				swin = true;
				// Only a strictly higher opponent hand (Compare returns 1) is a loss; ties count
				// toward winners.
				for (j = 0; j < pl; j++) 
				{
					if (opponents[j].Compare(h) == 1) 
					{
						swin = false;
						break;
					}
				}

				if (swin) 
				{
					winners++;
					_UpdateWinners(h, wins);
				} 
			}

			int theMax=0;
			int theSecond=0;
			// Indices start at 9, so when every tally is zero both reported names are
			// winner_desc[9] at 0%.
			int theMaxIndex=9;
			int theSecondMaxIndex=9;

			// One pass keeps the largest and second-largest tallies; a tally equal to the current
			// maximum falls to the second test, so two equal top tallies fill both places.
			for (i = 0; i < 10; i++) 
			{
				if (wins[i] > theMax) 
				{
					theSecond		= theMax;
					theMax			= wins[i];
					theSecondMaxIndex	= theMaxIndex;
					theMaxIndex  	= i;	/* Index */
				} 
				else if (wins[i] > theSecond) 
				{
					theSecond = wins[i];
					theSecondMaxIndex = i;	/* Index */
				}
			}

			float perc  = 1.0f/10.0f;
			// Each win is worth 0.1 percent, so 437 wins out of 1000 report 43.7%.
			float fwins = winners * perc;
			float fmax  = theMax * perc;
			float fsec  = theSecond * perc;

			_winner[0] = winner_desc[theMaxIndex];
			_winner[1] = winner_desc[theSecondMaxIndex];
			_pct[0] = theMax*perc;
			_pct[1] = theSecond*perc;
			
			// The "others" share is the total win percentage minus the two listed ones.
			string retVal = String.Format("Your chance to win this pot is {0}%\r\n({1}: {2}%, {3}: {4}%, others: {5}%)", 
				fwins, 
				winner_desc[theMaxIndex],
				fmax,
				winner_desc[theSecondMaxIndex],
				fsec,
				fwins - fmax - fsec);

			// potwin gets the same 0 to 100 percentage as the text.
			potwin = fwins;

			return retVal;
		}


		public override string RunSmartSimulation(System.Collections.ArrayList players,
			out double potwin) 
		{
			Card card2;
			Deck simul = new Deck();
			// One opponent per element of players, so opponents is sized to the list and has no
			// ten-player limit.
			int tp = players.Count;

			System.Collections.ArrayList usedcards = new System.Collections.ArrayList();
			usedcards.Add(b1);
			usedcards.Add(b2);
			usedcards.Add(b3);
			usedcards.Add(b4);
			usedcards.Add(h1);
			usedcards.Add(h2);
			
			int iter    = 1000;
			int winners = 0;	
			int i,j;
			int [] wins = new int[10];

			Hand h;
			Hand [] opponents;

			Card []	my7;
			Card []	opponent;
			Card [] all7;
			bool   swin;

			/* some minor calculations first */
			int [] idx = new int[tp];

			j=0;
			float fpct;
			// foreach casts each element to Agent, throwing InvalidCastException otherwise;
			// FlopPct is scaled to a 169 scale, e.g. 0.25 gives (int)42.25 = 42, and that index is
			// passed to GetPlayablePocket for this opponent in every iteration.
			foreach(Agent a in players) 
			{
				fpct   = a.FlopPct();
				idx[j++] = (int)(169 * fpct);
			}


			for (i = 0; i < iter; i++)  
			{
				simul.Reset();
				simul.AddUsed(usedcards);
				card2 = simul.GetACard();

				// calc its own hand
				opponents = new Hand[tp];
				my7 = new Card[] {b1, b2, b3, b4, card2, h1, h2};
				h = ExtendedHand.BestOfSeven(my7);

				// calc other hands
				for (j=0; j  < tp; j++) 
				{
					opponent = glob.GetPlayablePocket(simul, idx[j]);
					all7 = new Card[] {b1, b2, b3, b4, card2, opponent[0], opponent[1]};
					opponents[j] = ExtendedHand.BestOfSeven(all7);
				}
				
				swin = true;
				for (j = 0; j < tp; j++) 
				{
					if (opponents[j].Compare(h) == 1) 
					{
						swin = false;
						break;
					}
				}

				if (swin) 
				{
					winners++;
					_UpdateWinners(h, wins);
				} 
			}

			int theMax=0;
			int theSecond=0;
			int theMaxIndex=9;
			int theSecondMaxIndex=9;

			for (Int32 ii = 0; ii < 10; ii++) 
			{			
				if (wins[ii] > theMax) 
				{
					theSecond		= theMax;
					theMax			= wins[ii];
					theSecondMaxIndex	= theMaxIndex;
					theMaxIndex  	= ii;	/* Index */
				} 
				else if (wins[ii] > theSecond) 
				{
					theSecond = wins[ii];
					theSecondMaxIndex = ii;	/* Index */
				}
			}

			// 0.1 is again 100 / iter, so 1000 iterations turn the win count into a percentage.
			float perc         = 0.1f;
			float fwins        = winners * perc;
			float fmax         = theMax * perc;
			float fsec         = theSecond * perc;

			_winner[0] = winner_desc[theMaxIndex];
			_winner[1] = winner_desc[theSecondMaxIndex];
			_pct[0] = theMax*perc;
			_pct[1] = theSecond*perc;
			
			string retVal = String.Format("Your chance to win this pot is {0}%\r\n({1}: {2}%, {3}: {4}%, others: {5}%)", 
				fwins, 
				winner_desc[theMaxIndex],
				fmax,
				winner_desc[theSecondMaxIndex],
				fsec,
				fwins - fmax - fsec);
			
			potwin    = fwins;

			return retVal;
		}
	}
}
