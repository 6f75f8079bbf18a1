/*
 * One card slot of the small Hand Info window (GameSmall): the card's rank over its suit letter,
 * red for hearts and diamonds, or nothing once cleared.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Holdem.Winner.Shared {
    public class SmallCard : Label {
        public SmallCard() {
            TextAlign = ContentAlignment.MiddleCenter;
        }

        public void Draw(Card c) {
            ForeColor = (c.Suit == Suits.Heart || c.Suit == Suits.Diamond) ? Color.Red : Color.Black;
            Text = c.AsNum() + "\n" + Card.SuitToSymbol[c.SuitI];
        }

        public void Clear() {
            Text = "";
        }
    }
}
