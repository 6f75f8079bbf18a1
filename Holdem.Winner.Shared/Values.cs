/*
 * Card ranks run from Two at 0 to Ace at 12, so they compare by number. Nothing, at -10, sorts
 * below every rank and marks a check with no result.
 */
namespace Holdem.Winner.Shared
{
    /// <summary>
    /// Summary description for Values.
    /// </summary>
    public enum Values
    {
        Nothing = -10,
        Two = 0,
        Three,
        Four,
        Five,
        Six,
        Seven,
        Eight,
        Nine,
        Ten,
        Jack,
        Queen,
        King,
        Ace,
    }
}
