/*
 * Decision holds a main action type and an optional second action with a percentage. Execute picks
 * one of the two at random, then maps it to an index into the caller's array of legal actions.
 */
using System;

namespace Holdem.Winner.Shared
{
	[Serializable]
	public class Decision
	{
		protected DecType _type1;
		protected decimal _pct1;
		protected DecType _type2;
		protected decimal _pct2;
		// One generator for every decision, so decisions in the same clock tick roll apart.
		private static Random _rand = new Random();

		/// <summary>
		/// A single-type decision counts as 100% of the first type, and its second type is None at
		/// 0%.
		/// </summary>
		public Decision(int dt)
		{
			_type1 = (DecType) dt;
			_pct1  = 100;
			_type2 = DecType.None;
			_pct2	= 0;
		}
		public Decision(int dt1, decimal pct1, int dt2, decimal pct2 )
		{
			_type1	= (DecType) dt1;
			_pct1	= pct1;
			_type2	= (DecType) dt2;
			_pct2	= pct2;
		}
		/// <summary>
		/// Strings.Decisions is indexed by the DecType value, so its order must match the enum
		/// order. A 100% first type is printed as "(Always)", and any other value also prints the
		/// second type and its percentage.
		/// </summary>
		public override string ToString()
		{
			string st  = Strings.Decisions[(int)_type1];
			if ( _pct1 == 100)
			{
				st += " (Always)";
			}
			else
			{
				st += " (" + _pct1.ToString() + "% of the time) ";
				st += Strings.Decisions[(int) _type2];
				st += " (" + _pct2.ToString() + "% of the time)";
			}
			return st;
		}
		public DecType Decision1
		{
			get
			{
				return _type1;
			}
		}
		public decimal Pct1
		{
			get
			{
				return _pct1;
			}
		}
		public DecType Decision2
		{
			get
			{
				return _type2;
			}
		}
		public decimal Pct2
		{
			get
			{
				return _pct2;
			}
		}
		/// <summary>
		/// Next(100) returns a value from 0 to 99, so with Pct2 = 30 the second type is chosen on
		/// 30 of the 100 possible rolls. Pct1 is not read here. CheckRaise returns Check without
		/// looking at choices, and None, like any type with no case, returns Fold.
		/// </summary>
		public Action Execute(Action[] choices, float level )
		{
			DecType d = _type1;
			if ( _pct2 > 0 && _rand.Next(100) < _pct2  )
			{
				d = _type2;
			}

			switch( d)
			{
				case DecType.RaiseAndReraise:
					return choices[RaiseAndReraise( choices ) ];
				case DecType.CheckAndCall:
					return choices[CheckAndCall( choices, level) ];
				case DecType.CheckAndFold:
					return choices[CheckAndFold( choices, level )];
				case DecType.LeadOne:
					return choices[Lead( 1, choices, level )];
				case DecType.LeadTwo:
					return choices[Lead( 2, choices, level )];
				case DecType.LeadThree:
					return choices[Lead( 3, choices, level )];
				case DecType.Slowplay:
					return choices[Slowplay( choices ) ];
				case DecType.CheckRaise:
					return Action.Check;
				default:
					return Action.Fold;
			}
		}
		/// <summary>
		/// When choices[1] is Call, this calls while level is at most lead and otherwise returns
		/// index 0. For example, LeadTwo with level 3 gives 0. When choices[1] is not Call, it
		/// returns the last index.
		/// </summary>
		public int Lead( int lead, Action[] choices, float level )
		{
			if (choices[1] == Action.Call )
			{
				if ( level <= lead )
					return 1;
				else
					return 0;
			}
			else
				return choices.Length - 1;
		}
		/// <summary>
		/// Index 1 is chosen only when it holds Check. Otherwise index 0 is chosen.
		/// </summary>
		public int CheckAndFold( Action[] choices, float level )
		{
			int i = 0;
			if( choices[1] == Action.Check )
				i = 1;
			return i;
		}
		/// <summary>
		/// Against a Call option, this calls only when level equals exactly 1 and otherwise returns
		/// 0. Without a Call option it always returns index 1.
		/// </summary>
		public int CheckAndCall( Action[] choices, float level )
		{
			if (choices[1] == Action.Call )
			{
				if ( level == 1 )
					return 1;
				else
					return 0;
			}
			else
				return 1;
		}
		/// <summary>
		/// With a Call option, a level above 2 gives 0, a level above 1 gives 1, and a level of 1
		/// or less gives the last index.
		/// </summary>
		public int RaiseIfNoRaise( Action[] choices, float level )
		{
			if ( choices[1] == Action.Call )
			{
				if ( level > 2 )
					return 0; 
				else if ( level > 1 )
					return 1;
				else
					return choices.Length - 1;
			}
			else
				return choices.Length - 1;
			
		}
		public int Slowplay(Action[] choices)
		{
			if (choices[1] == Action.Call || choices[1] == Action.Check )
				return 1;
			return 0;
		}
		/// <summary>
		/// With a Call option, a level above 3 gives 0 and anything else gives 1. Without one, it
		/// returns the last index.
		/// </summary>
		public int CallAndCallRaise( Action[] choices, float level )
		{
			if (choices[1] == Action.Call )
			{
				if (level > 3)
					return 0;
				return 1;
			}
			else
				return choices.Length - 1;
		}
		/// <summary>
		/// Index 1 is kept unless a Call is faced. Then it needs a level below 2 and at least 4
		/// callers, or else it returns 0.
		/// </summary>
		public int CallWithFourPeople( Action[] choices, float level, int callers )
		{
			int i  = 1;
			if( choices[1] == Action.Call )
			{
				if ( level < 2 && callers >= 4 )
					i = 1;
				else
					i = 0;
			}
			return i;
		}
		public int CallButFoldIfRaise( Action[] choices, float level )
		{
			int i = 1;
			if (choices[1] == Action.Call )
			{
				if ( level < 2)
					i = 1;
				else
					i = 0;
			}
			return i;
		}
		/// <summary>
		/// This mirrors CallWithFourPeople but requires fewer than 4 active players instead of 4 or
		/// more callers.
		/// </summary>
		public int CallWithFewPeople( Action[] choices, float level, int active )
		{
			int i = 1;
			if( choices[1] == Action.Call )
			{
				if ( level < 2 && active < 4 )
					i = 1;
				else
					i = 0;
			}
			return i;
		}
		public int RaiseAndReraise(Action[] choices)
		{
			return choices.Length - 1;
		}
	}	
}
