/*
 * RuleList holds four empty, serializable lists, one per betting stage, and nothing here reads or
 * fills them.
 */
using System;
using System.Collections;
using Holdem.Winner.Shared;

namespace Holdem.Winner.Shared
{
	[Serializable]
	public class RuleList
	{
		private ArrayList _preflop;
		private ArrayList _flop;
		private ArrayList _turn;
		private ArrayList _river;

		public RuleList()
		{
			_preflop = new ArrayList();
			_flop	 = new ArrayList();
			_turn    = new ArrayList();
			_river   = new ArrayList();			
		}
	}
}
