
namespace Holdem.Winner.Shared {
	/// <summary>
	/// Summary description for AgentNoFold.
	/// </summary>
	public class AgentNoFold : Agent {
		public AgentNoFold(string name, double balance)
			: base(name, balance, false) {}

		#region Override

		public override Action DecideReal(Action[] choices, Stage stage, Card[] hole, Card[] board,
				float bet_level, float prior_level,
				double[] bet_cost,
				double potsize, int position,
				int callers_before, int players_after, string game_code, string history) {
			// If check is available, check.
			if (choices[1] == Action.Check) return choices[1];
			// Otherwise there is a bet to face, and it calls.
			return Action.Call;
		}	// DecideReal()

		#endregion	// Override
	}	// class AgentNoFold
}
