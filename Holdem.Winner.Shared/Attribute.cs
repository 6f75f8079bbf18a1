/*
 * Attribute describes one condition a rule can test at a given stage: which type and property
 * supply its value, the value's type, and the range key that Domain.GenerateStrings turns into the
 * list of allowed operands. Level1, Level2 and Level3 hold a category and text fragments used to
 * word the condition. An expanding attribute also names a second property and range that give an
 * extra operand.
 */
using System;
using Holdem.Winner.Shared;

namespace Holdem.Winner.Shared
{
	[Serializable]
	public class Attribute
	{
		protected Stage    _phase;
		protected string   _name;
		protected Type     _object_type;
		protected string   _property_name;
		protected Type     _attr_type;
		protected string   _value_range;
		protected string   _description;
		protected HighLevel   _level1;
		protected string   _level2;
		protected string   _level3;
		protected bool	   _expands;
		protected Type     _object_type2;
		protected string   _property_name2;
		protected string   _value_range2;

		/// <summary>
		/// The eleven-argument form lets the caller choose Expands, but it never sets the second
		/// object type, property or range, so those stay null.
		/// </summary>
		public Attribute( Stage ph, string nm, Type ot, string pn, Type at, 
						  string vr, string desc, HighLevel l1, string l2, string l3, bool expnd )
		{
			_phase			= ph;
			_name			= nm;
			_object_type	= ot;
			_property_name  = pn;
			_attr_type		= at;
			_value_range	= vr;
			_description	= desc;
			_level1			= l1;
			_level2			= l2;
			_level3			= l3;
			_expands		= expnd;
		}

		/// <summary>
		/// This form always sets Expands to true and fills the second object type, property and
		/// range, so they can be read whenever Expands came from this constructor.
		/// </summary>
		public Attribute( Stage ph, string nm, Type ot, string pn, Type at, 
						  string vr, string desc, HighLevel l1, string l2, string l3, 
						  Type ot2, string pn2, string vr2)
		{
			_phase			= ph;
			_name			= nm;
			_object_type	= ot;
			_property_name  = pn;
			_attr_type		= at;
			_value_range	= vr;
			_description	= desc;
			_level1			= l1;
			_level2			= l2;
			_level3			= l3;
			_expands		= true;
			_object_type2	= ot2;
			_property_name2 = pn2;
			_value_range2	= vr2;
		}
		public Stage Phase
		{
			get
			{
				return _phase;
			}
		}
		public string Name
		{
			get
			{
				return _name;
			}
		}
		public Type ObjectType
		{
			get
			{
				return _object_type;
			}
		}
		public string PropertyName
		{
			get
			{
				return _property_name;
			}
		}
		public Type AttrType
		{
			get
			{
				return _attr_type;
			}
		}
		public string ValueRange
		{
			get
			{
				return _value_range;
			}
		}
		public string Description
		{
			get
			{
				return _description;
			}
		}
		public HighLevel Level1
		{
			get
			{
				return _level1;
			}
		}
		public string Level2
		{
			get
			{
				return _level2;
			}
		}
		public string Level3
		{
			get
			{
				return _level3;
			}
		}
		public bool Expands
		{
			get
			{
				return _expands;
			}
		}
		public Type ObjectType2
		{
			get
			{
				return _object_type2;
			}
		}
		public string PropertyName2
		{
			get
			{
				return _property_name2;
			}
		}
		public string ValueRange2
		{
			get
			{
				return _value_range2;
			}
		}
	}
}
