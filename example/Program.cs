/*
 * Does the host's part for the Hand Info window: the cards given on the command line (hole cards
 * first, then the board, e.g. Ah Kh Qh 7d 2c) go into the window one by one, as a host feeds them
 * while a hand is dealt. --small opens the small layout instead of the large one.
 */
using System;
using System.Windows.Forms;
using Holdem.Winner.Shared;

namespace Example
{
	public class Program
	{
		[STAThread]
		public static void Main(string[] args)
		{
			GameForm form = Array.IndexOf(args, "--small") != -1 ? (GameForm)new GameSmall() : new GameLarge();
			foreach (string arg in args)
			{
				if (arg != "--small")
				{
					form.AddCard(new Card(arg));
				}
			}
			Application.Run(form);
		}
	}
}
