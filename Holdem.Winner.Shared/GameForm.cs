/*
 * A Windows Forms window that shows hold'em odds for one hand as its cards are counted in. The
 * count in _current picks what AddCard does: at one it shows the pocket rank and preflop advice,
 * at four it shows flop odds, warnings and better hands, and at five or more it stops. SetLimit
 * and SetPlayers rerun the last stage after a setting changes, and DisplayCaution and _betterHands
 * fill the warning labels and the list.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;


namespace Holdem.Winner.Shared
{
	public class GameForm : Form
	{
		protected Label detail;
		protected Label hsim;
		protected Label label2;
		protected Label hrank;
		protected Label lbl;
		protected Label pocket;
		protected Label caution;
		protected ColumnHeader columnHeader1;
		protected ListView bhands;
		protected Label Justify;
		protected Label label6;
		protected Label preflop;
		protected Label myhand;
		protected Label lfull;
		protected Label lflush;
		protected Label lstr8;
		protected Label lc1;
		protected Label lc2;
		protected Label nuts;

		/// <summary>
		/// _warnings decides whether the caution labels are updated, _limit scales the pot figure,
		/// and _players is passed to every CalcOdds call.
		/// </summary>
		protected bool _warnings;
		protected bool _fourcol;
		protected bool _large;
		protected double _limit;
		protected int _players;

		public bool Warnings{set{_warnings = value;}}
		public bool FourColor{set{_fourcol = value;}}
		public bool LargeSize{set{_large = value;}}
		public double Limit{get{return _limit;} set{_limit = value;}}
		/// <summary>
		/// The Limit property only stores the value, while this method also recomputes the shown
		/// odds.
		/// </summary>
		public void SetLimit(double lim){
			_limit = lim;
			if (_current > 0){
				Card C = _cards[_current-1];
				// Stepping back one lets AddCard redo the last stage with the new limit, and its
				// increment restores the count.
				_current--;
				AddCard(C);
			}
		}
		public int Players{get{return _players;} set{_players = value;}}
		public void SetPlayers(int pl){
			_players = pl;
			if (_current > 0){
				Card C = _cards[_current-1];
				// Same replay as SetLimit, so the odds reflect the new player count.
				_current--;
				AddCard(C);
			}
		}
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Number of cards counted so far. AddCard increments it except in its five-or-more branch.
		/// </summary>
		protected int _current = 0;
		protected AgentManual _me = new AgentManual("Holdem Winner 2.0", 0, false);
		/// <summary>
		/// AddCard reads slots 0 and 1 as the pocket and slots 2 to 6 as the board.
		/// </summary>
		protected Card[] _cards = new Card[7];

		public GameForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.detail = new System.Windows.Forms.Label();
			this.hsim = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.hrank = new System.Windows.Forms.Label();
			this.lbl = new System.Windows.Forms.Label();
			this.pocket = new System.Windows.Forms.Label();
			this.caution = new System.Windows.Forms.Label();
			this.bhands = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.Justify = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.preflop = new System.Windows.Forms.Label();
			this.myhand = new System.Windows.Forms.Label();
			this.lfull = new System.Windows.Forms.Label();
			this.lflush = new System.Windows.Forms.Label();
			this.lstr8 = new System.Windows.Forms.Label();
			this.lc1 = new System.Windows.Forms.Label();
			this.lc2 = new System.Windows.Forms.Label();
			this.nuts = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// detail
			// 
			this.detail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.detail.Location = new System.Drawing.Point(8, 80);
			this.detail.Name = "detail";
			this.detail.Size = new System.Drawing.Size(384, 16);
			this.detail.TabIndex = 60;
			this.detail.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// hsim
			// 
			this.hsim.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.97169781F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.hsim.Location = new System.Drawing.Point(256, 48);
			this.hsim.Name = "hsim";
			this.hsim.Size = new System.Drawing.Size(56, 24);
			this.hsim.TabIndex = 59;
			this.hsim.Text = "36.52%";
			this.hsim.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(160, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 24);
			this.label2.TabIndex = 58;
			this.label2.Text = "Chance to Win:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// hrank
			// 
			this.hrank.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.97169781F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.hrank.ForeColor = System.Drawing.Color.Maroon;
			this.hrank.Location = new System.Drawing.Point(88, 48);
			this.hrank.Name = "hrank";
			this.hrank.Size = new System.Drawing.Size(56, 24);
			this.hrank.TabIndex = 57;
			this.hrank.Text = "36.52%";
			this.hrank.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbl
			// 
			this.lbl.ForeColor = System.Drawing.Color.Maroon;
			this.lbl.Location = new System.Drawing.Point(8, 48);
			this.lbl.Name = "lbl";
			this.lbl.Size = new System.Drawing.Size(72, 24);
			this.lbl.TabIndex = 56;
			this.lbl.Text = "Hand Rank:";
			this.lbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// pocket
			// 
			this.pocket.BackColor = System.Drawing.Color.SeaShell;
			this.pocket.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.pocket.ForeColor = System.Drawing.Color.Navy;
			this.pocket.Location = new System.Drawing.Point(328, 8);
			this.pocket.Name = "pocket";
			this.pocket.Size = new System.Drawing.Size(144, 24);
			this.pocket.TabIndex = 68;
			this.pocket.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// caution
			// 
			this.caution.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.caution.ForeColor = System.Drawing.Color.Red;
			this.caution.Location = new System.Drawing.Point(384, 112);
			this.caution.Name = "caution";
			this.caution.Size = new System.Drawing.Size(336, 16);
			this.caution.TabIndex = 71;
			this.caution.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.caution.Visible = false;
			// 
			// bhands
			// 
			this.bhands.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.bhands.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					 this.columnHeader1
																				 });
			this.bhands.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.bhands.Location = new System.Drawing.Point(472, 8);
			this.bhands.Name = "bhands";
			this.bhands.Size = new System.Drawing.Size(128, 120);
			this.bhands.TabIndex = 72;
			this.bhands.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Better Hands";
			this.columnHeader1.Width = 102;
			// 
			// Justify
			// 
			this.Justify.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.97169781F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Justify.Location = new System.Drawing.Point(400, 48);
			this.Justify.Name = "Justify";
			this.Justify.Size = new System.Drawing.Size(64, 24);
			this.Justify.TabIndex = 74;
			this.Justify.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label6.Location = new System.Drawing.Point(320, 48);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(64, 24);
			this.label6.TabIndex = 73;
			this.label6.Text = "Pot Size to justify call:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// preflop
			// 
			this.preflop.BackColor = System.Drawing.Color.SeaShell;
			this.preflop.Font = new System.Drawing.Font("Times New Roman", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.preflop.ForeColor = System.Drawing.Color.Navy;
			this.preflop.Location = new System.Drawing.Point(16, 40);
			this.preflop.Name = "preflop";
			this.preflop.Size = new System.Drawing.Size(448, 48);
			this.preflop.TabIndex = 75;
			this.preflop.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.preflop.Visible = false;
			// 
			// myhand
			// 
			this.myhand.BackColor = System.Drawing.Color.SeaShell;
			this.myhand.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.myhand.ForeColor = System.Drawing.Color.Maroon;
			this.myhand.Location = new System.Drawing.Point(8, 8);
			this.myhand.Name = "myhand";
			this.myhand.Size = new System.Drawing.Size(120, 32);
			this.myhand.TabIndex = 76;
			this.myhand.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lfull
			// 
			this.lfull.BackColor = System.Drawing.Color.Red;
			this.lfull.ForeColor = System.Drawing.Color.White;
			this.lfull.Location = new System.Drawing.Point(136, 104);
			this.lfull.Name = "lfull";
			this.lfull.Size = new System.Drawing.Size(32, 23);
			this.lfull.TabIndex = 77;
			this.lfull.Text = "FULL";
			this.lfull.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lflush
			// 
			this.lflush.BackColor = System.Drawing.Color.Red;
			this.lflush.ForeColor = System.Drawing.Color.White;
			this.lflush.Location = new System.Drawing.Point(224, 104);
			this.lflush.Name = "lflush";
			this.lflush.Size = new System.Drawing.Size(48, 23);
			this.lflush.TabIndex = 78;
			this.lflush.Text = "FLUSH";
			this.lflush.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lstr8
			// 
			this.lstr8.BackColor = System.Drawing.Color.Red;
			this.lstr8.ForeColor = System.Drawing.Color.White;
			this.lstr8.Location = new System.Drawing.Point(176, 104);
			this.lstr8.Name = "lstr8";
			this.lstr8.Size = new System.Drawing.Size(40, 23);
			this.lstr8.TabIndex = 79;
			this.lstr8.Text = "STR8";
			this.lstr8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lc1
			// 
			this.lc1.ForeColor = System.Drawing.Color.Red;
			this.lc1.Location = new System.Drawing.Point(24, 104);
			this.lc1.Name = "lc1";
			this.lc1.Size = new System.Drawing.Size(104, 23);
			this.lc1.TabIndex = 80;
			this.lc1.Text = "CAUTION! Possible ";
			this.lc1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lc2
			// 
			this.lc2.ForeColor = System.Drawing.Color.Red;
			this.lc2.Location = new System.Drawing.Point(280, 104);
			this.lc2.Name = "lc2";
			this.lc2.Size = new System.Drawing.Size(56, 23);
			this.lc2.TabIndex = 81;
			this.lc2.Text = "on board";
			this.lc2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// nuts
			// 
			this.nuts.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.nuts.ForeColor = System.Drawing.Color.FromArgb(0, 0, 64);
			this.nuts.Location = new System.Drawing.Point(152, 104);
			this.nuts.Name = "nuts";
			this.nuts.Size = new System.Drawing.Size(112, 23);
			this.nuts.TabIndex = 82;
			this.nuts.Text = "You have the NUTS!";
			this.nuts.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.nuts.Visible = false;
			// 
			// GameForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.SeaShell;
			this.ClientSize = new System.Drawing.Size(610, 133);
			this.Controls.Add(this.nuts);
			this.Controls.Add(this.lc2);
			this.Controls.Add(this.lc1);
			this.Controls.Add(this.lstr8);
			this.Controls.Add(this.lflush);
			this.Controls.Add(this.lfull);
			this.Controls.Add(this.myhand);
			this.Controls.Add(this.preflop);
			this.Controls.Add(this.Justify);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.bhands);
			this.Controls.Add(this.caution);
			this.Controls.Add(this.pocket);
			this.Controls.Add(this.detail);
			this.Controls.Add(this.hsim);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.hrank);
			this.Controls.Add(this.lbl);
			this.ForeColor = System.Drawing.SystemColors.ControlText;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "GameForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "GameSmall";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Both are empty here. AddCard calls ClearAll before its trial message, so an override
		/// decides what is reset.
		/// </summary>
		public virtual void ClearAll(){}
		public virtual void ClearOne(){}
		/// <summary>
		/// Matching is by substring, so a code containing both "Full" and "Flush" shows both
		/// labels. An empty code hides the caution text and all three labels.
		/// </summary>
		public void DisplayCaution(string code){
			if (_warnings){
				lc1.Visible = lc2.Visible = (code != "");
				lfull.Visible = (code.IndexOf("Full") != -1);
				lstr8.Visible  = (code.IndexOf("Straight") != -1);
				lflush.Visible = (code.IndexOf("Flush") != -1);
			}
			// Shown whether or not warnings are on.
			nuts.Visible = _me.TheNuts();
		}

		/// <summary>
		/// Once seven cards are counted this reports false. Otherwise it checks all seven slots
		/// with Identical, not only the first _current.
		/// </summary>
		public bool HasCard(Card c){
			if (_current == 7) return false;
			for(int i=0; i<7; i++){
				if (_cards[i].Identical(c)) return true;
			}
			return false;
		}
		public virtual void AddCard(Card c){
			Card[] pocketCards, boardCards;
			pocketCards = new Card[]{_cards[0], _cards[1]};
			boardCards = new Card[]{_cards[2], _cards[3], _cards[4], _cards[5], _cards[6]};
			// Branches on the count before this call's increment.
			if (_current == 1){
				_me.CalcOdds(Stage.Preflop, pocketCards, boardCards, 1, 0, _players);
				pocket.Text = "Pocket Rank: " + _me.PocketRank + " / 169";
				// PocketGroup is 1-based.
				preflop.Text = Strings.PREFLOP[_me.PocketGroup -1];
				preflop.Visible = pocket.Visible = true;
			}
			else if (_current > 1 && _current < 4){
				preflop.Text = pocket.Text = "";
				preflop.Visible = pocket.Visible = false;
			}
			else if (_current == 4){ // Flop
				_me.CalcOdds(Stage.Flop, pocketCards, boardCards, 1, 0, _players);
				// FlopCurr is a fraction and FlopSim a percentage, hence only one is scaled. ".##"
				// has no integer digit, so 0.5 shows as ".5%".
				hrank.Text = string.Format("{0:.##}%",  _me.FlopCurr*100);
				hsim.Text = string.Format("{0:.##}%", _me.FlopSim);
				detail.Text = string.Format("({0}:{1:.#}%, {2}:{3:.#}%, others:{4:.#}%)",
					_me.flop.WinnerHand[0], _me.flop.WinnerPct[0],
					_me.flop.WinnerHand[1], _me.flop.WinnerPct[1],
					_me.FlopSim - _me.flop.WinnerPct[0] - _me.flop.WinnerPct[1] );

				myhand.Text = _me.flop.MyHand.Description;
				DisplayCaution(_me.flop.Caution());
				_betterHands(_me.BetterHands);
				// FlopSim is a percentage, so 100/FlopSim is the pot-to-call ratio. With 25% and a
				// limit of 10 this shows 40. A FlopSim of 0 makes the double division give
				// Infinity, not an exception.
				Justify.Text = string.Format("{0:.#}", 100.0/_me.FlopSim * _limit);
			}
			else if (_current >= 5){
				ClearAll();
				MessageBox.Show("Turn and River analysis is not available in the trial version\nPlease visit www.register-site.example to register today!");
				// Returns before the increment, so the count never passes 5.
				return;
			}

			_current++;
		}

		/// <summary>
		/// This version returns null for every index.
		/// </summary>
		public virtual object Locate(int i){ return null; }

		/// <summary>
		/// Each element of bh is added to the list as a string.
		/// </summary>
		protected void _betterHands(ArrayList bh){
			// Cleared first so entries from an earlier call do not pile up.
			bhands.Items.Clear();
			foreach(string S in bh){
				bhands.Items.Add(S);
			}
		}
	}
}
