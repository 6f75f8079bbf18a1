/*
 * Drives the Hand Info window in GameLarge and GameSmall, adding cards one at a time as a host
 * does. The results are read from the window's named child controls. Hole cards come first; two
 * cards give preflop advice, and five switch the window to the flop analysis. Changing the limit
 * or the player count works out the flop again. ClearOne takes off the last card added, and the
 * turn card brings up a modal notice that CloseModal answers.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Holdem.Winner.Shared.Tests.Helpers;

namespace Holdem.Winner.Shared.Tests
{
    /// <summary>The Hand Info window in both layouts, fed cards as a host feeds them.</summary>
    public class HandInfoTests
    {
        static string Text(Form form, string name)
        {
            // A name with no control behind it gives null from the collection, so the test fails
            // here instead of reading a wrong label.
            return form.Controls[name].Text;
        }

        static bool Shown(Form form, string name)
        {
            return form.Controls[name].Visible;
        }

        static void Add(GameForm form, string cards)
        {
            foreach (Card c in Cards(cards)) form.AddCard(c);
        }

        static double Percent(Form form, string name)
        {
            // Percent labels end in a % sign, which is trimmed before parsing.
            return double.Parse(Text(form, name).TrimEnd('%'));
        }

        [Fact]
        public void LargeWindowShowsPreflopAdviceThenTheFlopAnalysis()
        {
            using (var form = new GameLarge { Warnings = true, Limit = 10 })
            {
                form.Show();
                Add(form, "Ah Kh");
                Assert.Equal("Pocket Rank: 4 / 169", Text(form, "pocket"));
                Assert.Equal(Strings.PREFLOP[0], Text(form, "preflop"));

                Add(form, "Qh 7d 2c");
                Assert.False(Shown(form, "preflop"));
                Assert.Equal("High Card Ace", Text(form, "myhand"));
                Assert.InRange(Percent(form, "hrank"), 1, 99);
                double sim = Percent(form, "hsim");
                Assert.InRange(sim, 1, 99);
                Assert.Matches(@"^\(One Pair:[\d.]+%, \w+:[\d.]+%, others:[\d.]+%\)$", Text(form, "detail"));
                // Justify comes out near the limit times 100 divided by the percent. With limit 10
                // and hsim 25, it is 1000 / 25 = 40.
                Assert.InRange(double.Parse(Text(form, "Justify")), 1000 / sim - 1, 1000 / sim + 1);
                var better = ((ListView)form.Controls["bhands"]).Items.Cast<ListViewItem>().Select(i => i.Text);
                Assert.Contains(better, s => s.StartsWith("Any One Q ("));
                Assert.False(Shown(form, "lc1"));
                Assert.False(Shown(form, "nuts"));

                // A new limit and a new player count redo the flop.
                form.SetLimit(20);
                Assert.InRange(double.Parse(Text(form, "Justify")), 2000 / sim - 1, 2000 / sim + 1);
                form.SetPlayers(1);
                // With fewer players the chance to win has to rise.
                Assert.True(Percent(form, "hsim") > sim);

                form.ClearOne();
                Assert.False(form.HasCard(new Card("2c")));
                Assert.True(form.HasCard(new Card("7d")));
                form.AddCard(new Card("Kd"));
                // The Kd added after ClearOne pairs the king in the hole.
                Assert.Equal("One Pair of Kings", Text(form, "myhand"));

                // The turn card brings the trial notice and clears the hand.
                var answered = CloseModal();
                form.AddCard(new Card("5s"));
                Assert.Equal(1, answered[0]);
                Assert.False(form.HasCard(new Card("Ah")));
                // Once the hand is cleared, the rank label goes back to empty.
                Assert.Equal("", Text(form, "hrank"));
            }
        }

        [Fact]
        public void LargeWindowFlagsBoardCautionsAndTheNuts()
        {
            using (var form = new GameLarge { Warnings = true })
            {
                form.Show();
                // With hole cards 2s 3d and a Kh Kc 9h board, only the full-house caution shows.
                Add(form, "2s 3d Kh Kc 9h");
                Assert.True(Shown(form, "lc1"));
                Assert.True(Shown(form, "lfull"));
                Assert.False(Shown(form, "lflush"));
                Assert.False(Shown(form, "lstr8"));
                Assert.False(Shown(form, "nuts"));

                form.ClearAll();
                Add(form, "Ah Kh Qh Jh Th");
                Assert.True(Shown(form, "nuts"));
                // Holding the royal flush, the nuts label shows and no better hand is listed.
                Assert.Empty(((ListView)form.Controls["bhands"]).Items);
            }
        }

        [Fact]
        public void SmallWindowDrawsEachCardInItsSlot()
        {
            using (var form = new GameSmall())
            {
                form.Show();
                Add(form, "Ah Kc");
                // Each slot shows the rank over the suit; hearts are red and clubs black.
                Assert.Equal("A\nh", Text(form, "h0"));
                Assert.Equal(System.Drawing.Color.Red, form.Controls["h0"].ForeColor);
                Assert.Equal(System.Drawing.Color.Black, form.Controls["h1"].ForeColor);
                // Offsuit AK ranks 11, below suited AK's 4.
                Assert.Equal("Pocket Rank: 11 / 169", Text(form, "pocket"));

                Add(form, "Qh 7d 2c");
                Assert.Equal("2\nc", Text(form, "b2"));
                Assert.Equal("High Card Ace", Text(form, "myhand"));
                Assert.InRange(Percent(form, "hsim"), 1, 99);

                form.ClearOne();
                // ClearOne empties the last board slot and keeps the first.
                Assert.Equal("", Text(form, "b2"));
                Assert.Equal("Q\nh", Text(form, "b0"));
            }
        }
    }
}
