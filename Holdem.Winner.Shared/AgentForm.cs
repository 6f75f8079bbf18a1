using System.Windows.Forms;

namespace Holdem.Winner.Shared
{
	/// <summary>
	/// Summary description for AgentForm.
	/// </summary>
	public partial class AgentForm : Form
	{
		/// <summary>
		/// Public so AgentHuman can relabel the buttons and show card images. The buttons return
		/// Cancel, Retry and Yes, which map to the first, second and last choice.
		/// </summary>
		public Button button1;
		public Button button2;
		public Button button3;
		public TextBox textBox1;
		public PictureBox pictureBox1;
		public PictureBox pictureBox2;
		public PictureBox pictureBox3;
		public PictureBox pictureBox4;
		public PictureBox pictureBox7;
		public PictureBox pictureBox6;
		public PictureBox pictureBox5;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public AgentForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
