/*
 * Holds the user preferences as public fields so XmlSerializer can write and read them. The static
 * THE_PATH is not written to the XML.
 */
using System.Drawing;

namespace Holdem.Winner.Shared
{
    public class SystemSettings
    {
        public static string THE_PATH = "c:\\Program Files\\BribeTra\\";
        public bool SoundsOn;
        public bool FourColorDeck;
        public bool WarningsOn;
        public bool LargeSize;
        public string PartyName = "";
        public string EmpireName = "";
        public string StarsName = "";
        public double TableLimit;
        public Point Location1;
        public Point Location2;
    }
}
