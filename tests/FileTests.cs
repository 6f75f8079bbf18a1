/*
 * Saves the settings file and the bitmap cache to disk under a fresh path and reads them back.
 * Settings are first loaded with nothing saved, to check the defaults, and then saved and read
 * back. The cache is filled with small solid-colour bitmaps, so one pixel shows which picture was
 * kept. The last checks show that loading a broken or missing cache file gives an empty cache.
 */
using System.Drawing;
using System.IO;
using Xunit;
using static Holdem.Winner.Shared.Tests.Helpers;

namespace Holdem.Winner.Shared.Tests
{
    /// <summary>The settings file and the bitmap cache under SystemSettings.THE_PATH.</summary>
    public class FileTests
    {
        [Fact]
        public void SettingsAreSavedAndLoadedBack()
        {
            string path = FreshPath();
            var handler = new SettingsHandler();
            // Loading before anything has been saved gives the defaults: an empty name and a limit
            // of 0.
            SystemSettings defaults = handler.Load();
            Assert.Equal("", defaults.PartyName);
            Assert.Equal(0, defaults.TableLimit);

            handler.Save(new SystemSettings { FourColorDeck = true, StarsName = "me", TableLimit = 2.5, Location2 = new Point(3, 4) });
            Assert.True(File.Exists(path + "settings.xml"));
            SystemSettings loaded = handler.Load();
            Assert.True(loaded.FourColorDeck);
            // SoundsOn was never set on the saved object, so it reads back as false.
            Assert.False(loaded.SoundsOn);
            Assert.Equal("me", loaded.StarsName);
            Assert.Equal(2.5, loaded.TableLimit);
            Assert.Equal(new Point(3, 4), loaded.Location2);
        }

        static Bitmap Filled(Color color)
        {
            var bitmap = new Bitmap(4, 3);
            using (Graphics g = Graphics.FromImage(bitmap)) g.Clear(color);
            return bitmap;
        }

        [Fact]
        public void BitmapCacheKeepsOnePictureACardAcrossSaveAndLoad()
        {
            string path = FreshPath();
            var cache = new BitmapCache();
            var ah = new Card("Ah");
            cache.AddPair(ah, Filled(Color.Red), "old");
            // A second picture for the same card replaces the first. The file name joins the card
            // and the tag, as in Ah_new.
            cache.AddPair(ah, Filled(Color.Blue), "new");
            cache.AddPair(new Card("2c"), Filled(Color.Green), "x");
            Assert.True(File.Exists(path + "Ah_new.bmp"));
            Assert.Equal(Color.Blue.ToArgb(), cache.GetBitmap(ah, "new").GetPixel(1, 1).ToArgb());
            // A card that was never added gives null and no exception.
            Assert.Null(cache.GetBitmap(new Card("Kd"), "x"));

            // The handler's file name is taken relative to the same path, as the broken-file check
            // below writes path + cache.xml.
            var handler = new BitmapHandler("cache.xml");
            handler.Save(cache);
            BitmapCache loaded = handler.Load();
            Assert.Equal(Color.Blue.ToArgb(), loaded.GetBitmap(ah, "new").GetPixel(1, 1).ToArgb());
            // The cache holds more than one card, so the green 2c picture has to come back too.
            Assert.Equal(Color.Green.ToArgb(), loaded.GetBitmap(new Card("2c"), "x").GetPixel(0, 0).ToArgb());

            // A broken or a missing file gives an empty cache.
            File.WriteAllText(path + "cache.xml", "not a cache");
            Assert.Null(handler.Load().GetBitmap(ah, "new"));
            Assert.Null(new BitmapHandler("missing.xml").Load().GetBitmap(ah, "new"));
        }
    }
}
