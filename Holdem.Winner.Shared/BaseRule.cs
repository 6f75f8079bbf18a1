/*
 * BaseRule is a named rule for one stage: a list of Condition objects paired with the Decision to
 * apply.
 */
using System;
using System.Collections;
using Holdem.Winner.Shared;

namespace Holdem.Winner.Shared
{
	[Serializable]
	public class BaseRule
	{
		public string			_name;
		public Stage			_stage;
		public string			_description;
		public ArrayList	    _conditions;
		public Decision			_decision;
		
		/// <summary>
		/// The name starts as "temp" until it is set. The description and decision stay null until
		/// assigned.
		/// </summary>
		public BaseRule(Stage st)
		{
			_name		= "temp";
			_stage		= st;
			_conditions = new ArrayList();
		}
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
			}
		}
		public Stage Rstage
		{
			get
			{
				return _stage;
			}
		}
		public string Description
		{
			get
			{
				return _description;
			}
			set
			{
				_description = value;
			}
		}
		public ArrayList Conditions
		{
			get
			{
				return _conditions;
			}
		}
		public Decision Dec
		{
			get
			{
				return _decision;
			}
			set
			{
				_decision = value;
			}
		}

		/// <summary>
		/// Conditions are kept in the order they are added, and duplicates are allowed.
		/// </summary>
		public void AddCondition( Condition cond)
		{
			_conditions.Add( cond );
		}
	}
}
