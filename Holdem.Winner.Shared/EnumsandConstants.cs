/*
 * The enum order matters, because Decision casts plain ints to DecType and indexes
 * Strings.Decisions by it.
 */
namespace Holdem.Winner.Shared
{
	public enum Operators 
	{
		EQ, GT, LT, NE
	}
	public enum DecType
	{
		CheckAndFold,CheckAndCall,RaiseAndReraise, Slowplay, CheckRaise, LeadOne,LeadTwo, LeadThree, None
	};
	public enum HighLevel
	{
		MyHand,Board,Game,Others
	}

}
