/*
 * Tests Vision's window capture and bitmap checks, and TablePos's mapping of seats to positions.
 * WithWhite builds 25 by 25 pictures with an exact count of near-white pixels, so the thresholds
 * of IsBackground and EqualBitmaps can be pinned to single pixels. The capture test instead paints
 * a real form and reads it back.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Holdem.Winner.Shared.Tests
{
    /// <summary>Reading captured pictures, and where a seat sits at the table.</summary>
    public class ScreenTests
    {
        /// <summary>A black 25 by 25 picture with its first white pixels near-white.</summary>
        static Bitmap WithWhite(int white)
        {
            // Pixels are filled in reading order: i % 25 is the column and i / 25 the row, so the
            // first white pixels fill whole rows from the top.
            var bitmap = new Bitmap(25, 25);
            for (int i = 0; i < 625; i++)
                bitmap.SetPixel(i % 25, i / 25, i < white ? Color.FromArgb(241, 250, 255) : Color.Black);
            return bitmap;
        }

        [Fact]
        public void CaptureWindowReadsWhatAShownFormShows()
        {
            Color red = Color.FromArgb(200, 30, 60);
            using (var form = new Form { BackColor = Color.White, ClientSize = new Size(100, 50) })
            {
                form.Controls.Add(new Panel { BackColor = red, Bounds = new Rectangle(50, 0, 50, 50) });
                // Show, Refresh and DoEvents let the form paint before Vision reads the window.
                form.Show();
                form.Refresh();
                Application.DoEvents();

                // The form's left half is white and the panel covers x 50 to 99, so a square at x
                // 10 is all white and one at x 60 is all red; pixel 12,12 is its centre.
                Bitmap white = Vision.CaptureWindow(form.Handle, 10, 10, 25, 25);
                Bitmap coloured = Vision.CaptureWindow(form.Handle, 60, 10, 25, 25);

                Assert.Equal(red.ToArgb(), coloured.GetPixel(12, 12).ToArgb());
                Assert.Equal(Color.White.ToArgb(), white.GetPixel(12, 12).ToArgb());
                // A white square is not background and a red one is, which matches the pixel
                // counts pinned below.
                Assert.False(Vision.IsBackground(white));
                Assert.True(Vision.IsBackground(coloured));
                // Two captures of the same white area compare equal.
                Assert.True(Vision.EqualBitmaps(white, Vision.CaptureWindow(form.Handle, 20, 20, 25, 25)));
                Assert.False(Vision.EqualBitmaps(coloured, white));
            }
        }

        [Fact]
        public void VisionCountsNearWhitePixels()
        {
            // Fifty near-white pixels make a picture not background; 49 still count as background.
            Assert.True(Vision.IsBackground(WithWhite(49)));
            Assert.False(Vision.IsBackground(WithWhite(50)));
            Assert.False(Vision.IsBackground(WithWhite(625)));

            // Bitmaps that differ in 19 pixels still compare equal, but a difference of 20 does
            // not.
            Assert.True(Vision.EqualBitmaps(WithWhite(0), WithWhite(19)));
            Assert.False(Vision.EqualBitmaps(WithWhite(0), WithWhite(20)));
            Assert.True(Vision.EqualBitmaps(WithWhite(300), WithWhite(300)));
            Assert.True(Vision.EqualBitmaps(WithWhite(300), WithWhite(0)));
        }

        [Fact]
        public void SeatsMapToPositionsOnSixAndTenSeatTables()
        {
            // Six- and ten-seat tables map seat 1 to SB; other seats map to BB, EARLY, MID or LATE
            // depending on the table size. A nine-seat table gives NA.
            Assert.Equal(Position.SB, TablePos.PosType(1, 6));
            Assert.Equal(Position.BB, TablePos.PosType(2, 6));
            Assert.Equal(Position.MID, TablePos.PosType(4, 6));
            Assert.Equal(Position.LATE, TablePos.PosType(5, 6));
            Assert.Equal(Position.SB, TablePos.PosType(1, 10));
            Assert.Equal(Position.EARLY, TablePos.PosType(3, 10));
            Assert.Equal(Position.MID, TablePos.PosType(7, 10));
            Assert.Equal(Position.LATE, TablePos.PosType(8, 10));
            Assert.Equal(Position.NA, TablePos.PosType(1, 9));
        }
    }
}
