/*
 * Three poker sites; SystemSettings has one name string for each.
 */
namespace Holdem.Winner.Shared
{
    /// <summary>
    /// Summary description for PokerSite.
    /// </summary>
    public enum PokerSite
    {
        EmpirePoker,
        PartyPoker,
        PokerStars,
    }
}
