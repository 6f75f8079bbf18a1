/*
 * Shows a seven-card hold'em hand as images on a fixed form, with two hole-card pictures on the
 * left and five board pictures to their right. Cards arrive one at a time through AddCard. It
 * writes each card into the shared _cards array at _current, paints the slot that Locate maps that
 * index to, and then passes the card to the base form. ClearOne steps back one card and ClearAll
 * resets every slot and label, so _current, _cards and the pictures stay in step.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Holdem.Winner.Shared {
    public class GameLarge : GameForm {
        public System.Windows.Forms.PictureBox Hole1;
        public System.Windows.Forms.PictureBox Hole0;
        public System.Windows.Forms.PictureBox pictureBox7;
        public System.Windows.Forms.PictureBox pictureBox6;
        public System.Windows.Forms.PictureBox pictureBox5;
        public System.Windows.Forms.PictureBox pictureBox4;
        public System.Windows.Forms.PictureBox pictureBox3;

        private System.ComponentModel.Container components = null;

        public GameLarge() {
            InitializeComponent();
            ClearAll();
        }

        protected override void Dispose(bool disposing) {
            if(disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GameLarge));
            this.Hole1 = new System.Windows.Forms.PictureBox();
            this.Hole0 = new System.Windows.Forms.PictureBox();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            this.detail.Location = new System.Drawing.Point(48, 184);
            this.detail.Name = "detail";
            this.hsim.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.hsim.Location = new System.Drawing.Point(168, 144);
            this.hsim.Name = "hsim";
            this.hsim.Size = new System.Drawing.Size(64, 24);
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.18868F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label2.Location = new System.Drawing.Point(48, 144);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(112, 24);
            this.hrank.Location = new System.Drawing.Point(424, 8);
            this.hrank.Name = "hrank";
            this.hrank.Size = new System.Drawing.Size(64, 24);
            this.lbl.Location = new System.Drawing.Point(384, 8);
            this.lbl.Name = "lbl";
            this.lbl.Size = new System.Drawing.Size(40, 24);
            this.pocket.Location = new System.Drawing.Point(8, 8);
            this.pocket.Name = "pocket";
            this.pocket.Size = new System.Drawing.Size(136, 24);
            this.caution.Location = new System.Drawing.Point(536, 232);
            this.caution.Name = "caution";
            this.bhands.Location = new System.Drawing.Point(504, 24);
            this.bhands.Name = "bhands";
            this.bhands.Size = new System.Drawing.Size(128, 208);
            this.Justify.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Justify.Location = new System.Drawing.Point(352, 144);
            this.Justify.Name = "Justify";
            this.Justify.Size = new System.Drawing.Size(72, 24);
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.18868F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label6.Location = new System.Drawing.Point(256, 136);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(80, 32);
            this.preflop.Location = new System.Drawing.Point(24, 136);
            this.preflop.Name = "preflop";
            this.myhand.Location = new System.Drawing.Point(152, 8);
            this.myhand.Name = "myhand";
            this.myhand.Size = new System.Drawing.Size(224, 24);
            this.lfull.Location = new System.Drawing.Point(136, 216);
            this.lfull.Name = "lfull";
            this.lflush.Location = new System.Drawing.Point(224, 216);
            this.lflush.Name = "lflush";
            this.lstr8.Location = new System.Drawing.Point(176, 216);
            this.lstr8.Name = "lstr8";
            this.lc1.Location = new System.Drawing.Point(24, 216);
            this.lc1.Name = "lc1";
            this.lc2.Location = new System.Drawing.Point(280, 216);
            this.lc2.Name = "lc2";
            this.nuts.Location = new System.Drawing.Point(144, 216);
            this.nuts.Name = "nuts";
            // 
            // Hole1
            // 
            this.Hole1.Image = ((System.Drawing.Image)(resources.GetObject("Hole1.Image")));
            this.Hole1.Location = new System.Drawing.Point(72, 40);
            this.Hole1.Name = "Hole1";
            this.Hole1.Size = new System.Drawing.Size(57, 77);
            this.Hole1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.Hole1.TabIndex = 89;
            this.Hole1.TabStop = false;
            // 
            // Hole0
            // 
            this.Hole0.Image = ((System.Drawing.Image)(resources.GetObject("Hole0.Image")));
            this.Hole0.Location = new System.Drawing.Point(32, 40);
            this.Hole0.Name = "Hole0";
            this.Hole0.Size = new System.Drawing.Size(57, 77);
            this.Hole0.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.Hole0.TabIndex = 88;
            this.Hole0.TabStop = false;
            // 
            // pictureBox7
            // 
            this.pictureBox7.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox7.Image")));
            this.pictureBox7.Location = new System.Drawing.Point(416, 40);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(57, 77);
            this.pictureBox7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox7.TabIndex = 87;
            this.pictureBox7.TabStop = false;
            // 
            // pictureBox6
            // 
            this.pictureBox6.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox6.Image")));
            this.pictureBox6.Location = new System.Drawing.Point(352, 40);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(57, 77);
            this.pictureBox6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox6.TabIndex = 86;
            this.pictureBox6.TabStop = false;
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5.Image")));
            this.pictureBox5.Location = new System.Drawing.Point(288, 40);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(57, 77);
            this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox5.TabIndex = 85;
            this.pictureBox5.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(224, 40);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(57, 77);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox4.TabIndex = 84;
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(160, 40);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(57, 77);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox3.TabIndex = 83;
            this.pictureBox3.TabStop = false;
            // 
            // GameLarge
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.SeaShell;
            this.ClientSize = new System.Drawing.Size(658, 253);
            this.Controls.Add(this.Hole1);
            this.Controls.Add(this.Hole0);
            this.Controls.Add(this.pictureBox7);
            this.Controls.Add(this.pictureBox6);
            this.Controls.Add(this.pictureBox5);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.pictureBox3);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "GameLarge";
            this.Text = "Hand Info";
            this.Controls.SetChildIndex(this.lbl, 0);
            this.Controls.SetChildIndex(this.hrank, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.hsim, 0);
            this.Controls.SetChildIndex(this.detail, 0);
            this.Controls.SetChildIndex(this.pocket, 0);
            this.Controls.SetChildIndex(this.bhands, 0);
            this.Controls.SetChildIndex(this.label6, 0);
            this.Controls.SetChildIndex(this.Justify, 0);
            this.Controls.SetChildIndex(this.preflop, 0);
            this.Controls.SetChildIndex(this.myhand, 0);
            this.Controls.SetChildIndex(this.lfull, 0);
            this.Controls.SetChildIndex(this.lflush, 0);
            this.Controls.SetChildIndex(this.lstr8, 0);
            this.Controls.SetChildIndex(this.lc1, 0);
            this.Controls.SetChildIndex(this.lc2, 0);
            this.Controls.SetChildIndex(this.nuts, 0);
            this.Controls.SetChildIndex(this.pictureBox3, 0);
            this.Controls.SetChildIndex(this.pictureBox4, 0);
            this.Controls.SetChildIndex(this.pictureBox5, 0);
            this.Controls.SetChildIndex(this.pictureBox6, 0);
            this.Controls.SetChildIndex(this.pictureBox7, 0);
            this.Controls.SetChildIndex(this.Hole0, 0);
            this.Controls.SetChildIndex(this.Hole1, 0);
            this.Controls.SetChildIndex(this.caution, 0);
            this.ResumeLayout(false);
        }

        public override void ClearAll() {
            _current = 0;
            hrank.Text = hsim.Text = detail.Text = Justify.Text = caution.Text = pocket.Text = myhand.Text = "";
            lc1.Visible = lc2.Visible = lfull.Visible = lflush.Visible = lstr8.Visible = false;
            bhands.Items.Clear();
            _players = 5;
            // Sets all seven entries to Card.NoCard and paints each slot blank; the increment sits
            // in the loop header, so the body paints slot i before i moves on.
            for(int i = 0; i < 7; _cards[i++] = Card.NoCard) {
                ((PictureBox)Locate(i)).Image = Card.NoCard.Picture(_fourcol);
            }
        }
        public override void ClearOne() {
            if (_current == 0) {
                return;
            }
            // Pre-decrement: with three cards held, _current drops to 2 and pictureBox3 is
            // blanked.
            _cards[--_current] = Card.NoCard;
            PictureBox p1 = (PictureBox)Locate(_current);
            p1.Image = Card.NoCard.Picture(_fourcol);
        }
        public override void AddCard(Card c) {
            // A full hand of seven means the next card starts a new hand: ClearAll sets _current
            // to 0, so the card lands in Hole0.
            if (_current == 7) {
                ClearAll();
            }
            _cards[_current] = c;
            PictureBox p = (PictureBox)Locate(_current);
            p.Image = c.Picture(_fourcol);
            base.AddCard(c);
        }
        /// <summary>
        /// Indexes 0 and 1 are the hole cards and 2 to 6 the board; any other index returns null.
        /// </summary>
        public override object Locate(int i) {
            switch(i) {
                case 0: return Hole0;
                case 1: return Hole1;
                case 2: return pictureBox3;
                case 3: return pictureBox4;
                case 4: return pictureBox5;
                case 5: return pictureBox6;
                case 6: return pictureBox7;
            }
            return null;
        }
    }
}
