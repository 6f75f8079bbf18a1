/*
 * Turns per-rank counts in _freq and a list of hole-card entries in _entries into display lines.
 * Reset clears both and runs from the constructor; Process reads them, may clear an entry's
 * Included flag, and returns a new list of strings.
 */
using System;
using System.Collections;

namespace Holdem.Winner.Shared
{
	/// <summary>
	/// HoleBucket class implements an algorithm to reduce the number of 
	/// distinct holes based on an input of holes and this optimization
	/// database files.
	/// </summary>
	public class HoleBucket
	{
		/// <summary>
		/// A rank needs strictly more than this count in _freq to get an "Any One" line.
		/// </summary>
		private const int SUFFICIENT_CARDS = 70;

		public HoleBucket() {
			Reset();
		}
		
		/// <summary>
		/// Reset the internal variables.
		/// </summary>
		public void Reset() {
			for (int i=0; i < _freq.Length; i++) _freq[i] = 0;
			_entries.Clear();
		}

		/// <summary>
		/// Records one stronger hole-card combination: a count in _freq for each card's rank, and
		/// an entry for its two ranks, whose DupCount rises when the same ranks come again in other
		/// suits.
		/// </summary>
		public void AddPair(Card c1, Card c2) {
			_freq[c1.ValueI]++;
			_freq[c2.ValueI]++;
			foreach (EntryPair ep in _entries) {
				if (ep.Card1 == c1 && ep.Card2 == c2) {
					ep.DupCount++;
					return;
				}
			}
			_entries.Add(new EntryPair(c1, c2));
		}

		/// <summary>
		/// This function proccess the data collected in _freq and _entries
		/// and outputs a list of strings with the highest optimizations
		/// for this hole cards, that being:
		/// 
		/// (a) Any pair (All <pair>)
		/// (b) Any card (Any One <card>)
		/// and then any single card combination.
		/// </summary>
		public ArrayList Process() {
			ArrayList	al = new ArrayList();
			int i;
			string	s;
			
			// Scans slots 0 to 15, so the last of the 17 slots is never read here; each line shows
			// a Card built from the slot index and 1, through AsNum, with its count.
			for (i=0; i < _freq.GetLength(0) - 1; i++) {
				if (_freq[i] > SUFFICIENT_CARDS) {
					Card c = new Card(i, 1);
					s = string.Format("Any One {0} ({1})", c.AsNum(), _freq[i]);
					al.Add(s);
					// The line covers every entry holding this rank, so those entries are dropped.
					for (int j=0; j < _entries.Count; j++) {
						EntryPair temp = _entries[j] as EntryPair;
						if (temp.Card1.ValueI == i || temp.Card2.ValueI == i)
							temp.Included = false;
					}
				}
			}

			/* search pairs */
			for (i=0; i < _entries.Count; i++) {
				// Each included entry is inserted at the front, so entry lines come out in reverse
				// order ahead of every "Any One" line; DupCount above zero shows as "All" with
				// DupCount + 1 as the count.
				EntryPair ep = _entries[i] as EntryPair;
				if (ep.Included == true) {
					if (ep.DupCount > 0 ) {
						s = string.Format("All {0}{1}({2})", ep.Card1.AsNum(), 
							ep.Card2.AsNum(), ep.DupCount + 1);
					} else {
						s = ep.Card1.AsString() + ep.Card2.AsString();
					}
					al.Insert(0, s);
				}
			}
			return al;
		}

		private int [] _freq = new int[17];		
		private ArrayList _entries = new ArrayList();
	}
}
