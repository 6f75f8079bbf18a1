/*
 * Shows the same seven-card hand as GameLarge but with compact SmallCard controls: hole cards h0
 * and h1, then board cards b0 to b4. AddCard, ClearOne and ClearAll keep _cards, _current and the
 * controls in step the same way. A card is stored at _current, drawn into the control that Locate
 * returns, and then passed to the base form.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Holdem.Winner.Shared;

namespace Holdem.Winner.Shared {
    public class GameSmall : GameForm {
        private SmallCard h0;
        private SmallCard h1;
        private SmallCard b1;
        private SmallCard b0;
        private SmallCard b3;
        private SmallCard b2;
        private SmallCard b4;

        private System.ComponentModel.Container components = null;

        public GameSmall() {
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GameSmall));
            this.h0 = new Holdem.Winner.Shared.SmallCard();
            this.h1 = new Holdem.Winner.Shared.SmallCard();
            this.b1 = new Holdem.Winner.Shared.SmallCard();
            this.b0 = new Holdem.Winner.Shared.SmallCard();
            this.b3 = new Holdem.Winner.Shared.SmallCard();
            this.b2 = new Holdem.Winner.Shared.SmallCard();
            this.b4 = new Holdem.Winner.Shared.SmallCard();
            this.SuspendLayout();
            this.detail.Name = "detail";
            this.hsim.Name = "hsim";
            this.label2.Name = "label2";
            this.hrank.Name = "hrank";
            this.lbl.Name = "lbl";
            this.pocket.Name = "pocket";
            this.caution.Name = "caution";
            this.bhands.Name = "bhands";
            this.Justify.Name = "Justify";
            this.label6.Name = "label6";
            this.preflop.Name = "preflop";
            this.myhand.Name = "myhand";
            this.lfull.Name = "lfull";
            this.lflush.Name = "lflush";
            this.lstr8.Name = "lstr8";
            this.lc1.Name = "lc1";
            this.lc2.Name = "lc2";
            this.nuts.Name = "nuts";
            this.h0.Location = new System.Drawing.Point(144, 8);
            this.h0.Name = "h0";
            this.h0.Size = new System.Drawing.Size(16, 32);
            this.h0.TabIndex = 61;
            this.h1.Location = new System.Drawing.Point(168, 8);
            this.h1.Name = "h1";
            this.h1.Size = new System.Drawing.Size(16, 32);
            this.h1.TabIndex = 62;
            this.b1.Location = new System.Drawing.Point(232, 8);
            this.b1.Name = "b1";
            this.b1.Size = new System.Drawing.Size(16, 32);
            this.b1.TabIndex = 64;
            this.b0.Location = new System.Drawing.Point(208, 8);
            this.b0.Name = "b0";
            this.b0.Size = new System.Drawing.Size(16, 32);
            this.b0.TabIndex = 63;
            this.b3.Location = new System.Drawing.Point(280, 8);
            this.b3.Name = "b3";
            this.b3.Size = new System.Drawing.Size(16, 32);
            this.b3.TabIndex = 66;
            this.b2.Location = new System.Drawing.Point(256, 8);
            this.b2.Name = "b2";
            this.b2.Size = new System.Drawing.Size(16, 32);
            this.b2.TabIndex = 65;
            this.b4.Location = new System.Drawing.Point(304, 8);
            this.b4.Name = "b4";
            this.b4.Size = new System.Drawing.Size(16, 32);
            this.b4.TabIndex = 67;
            // 
            // GameSmall
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.SeaShell;
            this.ClientSize = new System.Drawing.Size(610, 133);
            this.Controls.Add(this.b4);
            this.Controls.Add(this.b3);
            this.Controls.Add(this.b2);
            this.Controls.Add(this.b1);
            this.Controls.Add(this.b0);
            this.Controls.Add(this.h1);
            this.Controls.Add(this.h0);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "GameSmall";
            this.Text = "Hand Info";
            this.Controls.SetChildIndex(this.pocket, 0);
            this.Controls.SetChildIndex(this.bhands, 0);
            this.Controls.SetChildIndex(this.myhand, 0);
            this.Controls.SetChildIndex(this.lfull, 0);
            this.Controls.SetChildIndex(this.lflush, 0);
            this.Controls.SetChildIndex(this.lstr8, 0);
            this.Controls.SetChildIndex(this.lc1, 0);
            this.Controls.SetChildIndex(this.lc2, 0);
            this.Controls.SetChildIndex(this.nuts, 0);
            this.Controls.SetChildIndex(this.lbl, 0);
            this.Controls.SetChildIndex(this.hrank, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.hsim, 0);
            this.Controls.SetChildIndex(this.detail, 0);
            this.Controls.SetChildIndex(this.h0, 0);
            this.Controls.SetChildIndex(this.h1, 0);
            this.Controls.SetChildIndex(this.b0, 0);
            this.Controls.SetChildIndex(this.b1, 0);
            this.Controls.SetChildIndex(this.b2, 0);
            this.Controls.SetChildIndex(this.b3, 0);
            this.Controls.SetChildIndex(this.b4, 0);
            this.Controls.SetChildIndex(this.caution, 0);
            this.Controls.SetChildIndex(this.label6, 0);
            this.Controls.SetChildIndex(this.Justify, 0);
            this.Controls.SetChildIndex(this.preflop, 0);
            this.ResumeLayout(false);
        }

        public override void ClearAll() {
            // The loop has an empty body; its header alone sets all seven _cards entries to
            // Card.NoCard.
            for(int i = 0; i < 7; _cards[i++] = Card.NoCard) ;

            h0.Clear();
            h1.Clear();
            b0.Clear();
            b1.Clear();
            b2.Clear();
            b3.Clear();
            b4.Clear();
            _current = 0;
            hrank.Text = hsim.Text = detail.Text = Justify.Text = caution.Text = pocket.Text = myhand.Text = "";
            lc1.Visible = lc2.Visible = lfull.Visible = lflush.Visible = lstr8.Visible = false;
            bhands.Items.Clear();
            _players = 5;
        }
        public override void ClearOne() {
            if (_current == 0) {
                return;
            }
            // Pre-decrement: with three cards held, _current goes to 2 and b0 is cleared. With
            // none held, the early return keeps _current from going negative.
            _cards[--_current] = Card.NoCard;
            SmallCard sc = (SmallCard)Locate(_current);
            sc.Clear();
        }
        public override void AddCard(Card c) {
            // Once seven cards are held, the next card clears everything first and becomes the new
            // first hole card in h0.
            if (_current == 7) {
                ClearAll();
            }
            _cards[_current] = c;
            SmallCard sc = (SmallCard)Locate(_current);
            sc.Draw(c);
            base.AddCard(c);
        }
        /// <summary>
        /// Indexes 0 and 1 give h0 and h1, and 2 to 6 give b0 to b4; other indexes return null.
        /// </summary>
        public override object Locate(int i) {
            switch(i) {
                case 0: return h0;
                case 1: return h1;
                case 2: return b0;
                case 3: return b1;
                case 4: return b2;
                case 5: return b3;
                case 6: return b4;
            }
            return null;
        }
    }
}
