/*
 * Lets a person pick the action through a modal AgentForm. The offered choices become button
 * captions, the history fills the text box, and the hole and board cards are drawn into the
 * picture boxes. The button pressed is mapped back to one of the choices.
 */
using System.Windows.Forms;

namespace Holdem.Winner.Shared {
	/// <summary>
	/// Summary description for AgentHuman.
	/// </summary>
	public class AgentHuman : Agent {
		public AgentHuman(string name, double balance)
			: base(name, balance, false) {}

		#region Override

		public override Action DecideReal(Action[] choices, Stage stage, Card[] hole, Card[] board,
				float bet_level, float prior_level,
				double[] bet_cost,
				double potsize, int position,
				int callers_before, int players_after, string game_code, string history) {
			AgentForm form1 = new AgentForm();
			form1.button1.Text = choices[0].ToString();
			form1.button2.Text = choices[1].ToString();
			// With only two choices the third button is hidden, so only the first two can be
			// pressed.
			if (choices.Length > 2)
				form1.button3.Text = choices[2].ToString();
			else
				form1.button3.Visible = false;
			form1.textBox1.Text = history;
			form1.pictureBox1.Image = hole[0].Picture(false);
			form1.pictureBox2.Image = hole[1].Picture(false);
			if (board != null) {
				form1.pictureBox3.Image = board[0].Picture(false);
				form1.pictureBox4.Image = board[1].Picture(false);
				form1.pictureBox5.Image = board[2].Picture(false);
				if (board.Length > 3)
					form1.pictureBox6.Image = board[3].Picture(false);
				if (board.Length > 4)
					form1.pictureBox7.Image = board[4].Picture(false);
			}
			DialogResult res = form1.ShowDialog();
			form1.Dispose();
			// The designer gives the three buttons Cancel, Retry and Yes results; any result other
			// than the first two maps to the last choice.
			if (res == DialogResult.Cancel)
				return choices[0];
			if (res == DialogResult.Retry)
				return choices[1];
			return choices[choices.Length-1];
		}

		#endregion	// Override
	}
}
