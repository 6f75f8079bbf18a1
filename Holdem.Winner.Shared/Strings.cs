/*
 * Holds fixed display texts for the assistant: section headings, labels for decision types and
 * nine preflop advice messages. All arrays are static and read by index, so reordering entries
 * changes what callers show.
 */
namespace Holdem.Winner.Shared
{
	public class Strings
	{
		public static string[] HighLevel = {"My Hand...", "The Board...", "The Game...", "Others..."};
		public static string[] Decisions = {"Check and Fold", "Check and Call", "Raise and Reraise",
								"Slowplay", "Checkraise", "Lead One Bet", "Lead Two Bets", "Lead Three Bets"};
		/// <summary>
		/// Entries run from the strongest pocket advice at index 0 to the weakest at index 8, and
		/// each text splits into two display lines at \n.
		/// </summary>
		public static string[] PREFLOP = {"Top Cards!\nRaise and Re-Raise!!",
			 "Call any raises in any position\nBeware of high pairs only",
			 "Very good pocket, CALL 1-2 raises.\nRAISE if in late position",
			 "CALL in all positions\nFOLD if more than one Raise.",
			 "Early/middle position: CALL but FOLD if raised\nLate Position: RAISE",
			 "Good pocket. Play in middle or late position only\nFOLD in early position.",
			 "Gambler's hand! FOLD in early position.\nPlay in middle/late position with many callers",
			 "Not so strong pocket\nCALL in late position only, FOLD otherwise",
			 "Do not play these cards in any position!\nFOLD and wait for the next hand."};

		public Strings()
		{}
	}
}
