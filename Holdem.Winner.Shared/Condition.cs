/*
 * Condition compares one Attribute with a string operand using an operator, and can hold one
 * further condition attached to it.
 */
using System;

namespace Holdem.Winner.Shared
{
	[Serializable]
	public class Condition
	{
		protected Attribute    _attribute;
		protected Operators    _operator;
		protected string       _operand;
		protected Condition     _attached;
		public Condition( Attribute attr, Operators oper, string val )
		{
			_attribute = attr;
			_operator  = oper;
			_operand   = val;
			_attached  = null;
		}
		public Attribute Attr
		{
			get
			{
				return _attribute;
			}
		}
		public Operators Operator
		{
			get
			{
				return _operator;
			}
		}
		public string Operand
		{
			get
			{
				return _operand;
			}
		}
		public Condition Attached
		{
			get
			{
				return _attached;
			}
		}
		/// <summary>
		/// A later call replaces any earlier attachment rather than chaining onto it.
		/// </summary>
		public void AddAttachment( Condition cond)
		{
			_attached = cond;
		}
	}
}
