/*
 * Stores card images as files under SystemSettings.THE_PATH and remembers which file belongs to
 * which card. BitmapCache keeps two parallel lists, card strings and file paths, whose indexes
 * must stay aligned. AddPair writes the image and records it, and GetBitmap reads it back.
 * BitmapHandler saves and loads the whole cache with DataContractSerializer, falling back to an
 * empty cache when the file is missing or cannot be deserialized.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;

namespace Holdem.Winner.Shared
{
	[Serializable()]
	public class BitmapCache
	{
		public Card[] cardsa;
		public string[] namesa;
		ArrayList cards, names;

		// Default constructor
		public BitmapCache()
		{
			this.cards = new ArrayList();
			this.names = new ArrayList();
		}

		// Save a bitmap under its card name
		public void AddPair(Card c, Bitmap bm, string postfix)
		{
			// If already contained...
			int i = cards.IndexOf(c.AsString());
			// An earlier entry for the card is removed from both lists at the same index, so each
			// card keeps a single path. Adding the same card with another postfix replaces the old
			// entry.
			if (-1 != i)
			{
				cards.RemoveAt(i);
				names.RemoveAt(i);
			}

			// Add new card
			this.cards.Add(c.AsString());
			string fname = (SystemSettings.THE_PATH + c.AsString() + "_" + postfix + ".bmp");
			this.names.Add(fname);

			// SAVE THE SUCKER
			bm.Save(fname);
		}

		public Bitmap GetBitmap(Card c, string postfix)
		{
			Bitmap bm = null;
			int i = cards.IndexOf(c.AsString());
			// Returns null when the card was never added. A Bitmap built on a stream needs it open
			// for its whole life, so a copy is returned and the stream is closed.
			if (i != -1)
			{
				FileStream fs = new FileStream(this.names[i] as string, FileMode.Open);
				using (Bitmap loaded = new Bitmap(fs))
					bm = new Bitmap(loaded);
				fs.Close();
			}
			return bm;
		}
	}

	#region Serialization
	public class BitmapHandler
	{
		private string _fname = "";

		// Filename
		public BitmapHandler(string fname)
		{
			this._fname = SystemSettings.THE_PATH + fname;
		}

		// Save and load!
		public void Save(BitmapCache settings)
		{
			DataContractSerializer formatter = new DataContractSerializer(typeof(BitmapCache));
			// FileMode.Create overwrites any existing cache file.
			FileStream st = new FileStream(_fname, FileMode.Create);
			formatter.WriteObject(st, settings);
			st.Close();
		}

		public  BitmapCache Load()
		{
			BitmapCache settings;
			if (File.Exists(_fname))
			{
				DataContractSerializer formatter = new DataContractSerializer(typeof(BitmapCache));
				FileStream st = new FileStream(_fname, FileMode.Open);
				try
				{
					settings = (BitmapCache)formatter.ReadObject(st);
				}
				catch (SerializationException)
				{
					settings = new BitmapCache();
				}
				st.Close();
			}
			else
				settings = new BitmapCache();
			return settings;
		}

	}
	#endregion
}
