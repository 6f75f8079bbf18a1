/*
 * Strategy stores rules in four stage lists and saves or loads them as one binary-serialized file
 * named after the strategy.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;


namespace Holdem.Winner.Shared
{
	[Serializable]
	public class Strategy
	{
		public string _name = "";
		public string _fname = "";
		public ArrayList _preflop;
		public ArrayList _flop;
		public ArrayList _turn;
		public ArrayList _river;

		/// <summary>
		/// This constructor leaves both names empty and all four lists null.
		/// </summary>
		public Strategy()
		{
		}
		public Strategy(string name)
		{
			_name		= name;
			_fname      = SystemSettings.THE_PATH + name + ".bin";
			_preflop	= new ArrayList();
			_flop		= new ArrayList();
			_turn		= new ArrayList();
			_river		= new ArrayList();
		}
		/// <summary>
		/// Index 0 gives preflop, 1 flop and 2 turn. Any other value, including negative ones,
		/// gives the river list.
		/// </summary>
		public ArrayList GetList( int index )
		{
			if ( index == 0 )
				return _preflop;
			if ( index == 1 )
				return _flop;
			if ( index == 2 )
				return _turn;
			return _river;
		}
		/// <summary>
		/// A stage not listed here adds nothing and raises no error.
		/// </summary>
		public void AddRule( BaseRule br, Stage st )
		{
			
			if (st == Stage.Preflop )
			{
				_preflop.Add( br );
				return;
			}
			if ( st == Stage.Flop )
			{
				_flop.Add( br );
			}
			else if ( st == Stage.Turn )
			{
				_turn.Add( br );
			}
			else if ( st == Stage.River )
			{
				_river.Add( br );
			}
		}
		/// <summary>
		/// The last rule with a matching name is removed, and only one is removed. If none matches,
		/// Remove(null) leaves the list unchanged. A stage not listed here leaves al null, so the
		/// foreach throws.
		/// </summary>
		public void RemoveRule( string name, Stage st )
		{
			ArrayList al = null;
			if ( st == Stage.Preflop )
				al = _preflop;
			else if ( st == Stage.Flop )
				al = _flop;
			else if ( st == Stage.Turn )
				al = _turn;
			else if ( st == Stage.River )
				al = _river;
			BaseRule br = null;
			foreach ( BaseRule copy in al )
			{
				if ( copy.Name == name )
					br = copy;
			}
			al.Remove( br );
		}
		/// <summary>
		/// FileMode.Create overwrites any existing file at _fname, and the whole object graph,
		/// rules included, is serialized.
		/// </summary>
		public void Save()
		{
			IFormatter f = new BinaryFormatter();
			using (FileStream fs = new 
				FileStream(_fname,FileMode.Create))
				f.Serialize(fs,this);
		}
		/// <summary>
		/// The path is rebuilt from the name the same way as in the constructor. A missing file
		/// gives a fresh, empty strategy that is not written to disk until Save is called.
		/// </summary>
		public static Strategy Load( string name )
		{
			string fname = SystemSettings.THE_PATH + name + ".bin";
			Strategy sn;
			if ( File.Exists( fname ) )
			{
				IFormatter f = new BinaryFormatter();
				using (FileStream fs = new FileStream(fname,FileMode.Open))
					sn = (Strategy) f.Deserialize(fs);
			}
			else
			{
				sn = new Strategy(name);
			}
			return sn;
		}
	}
}
