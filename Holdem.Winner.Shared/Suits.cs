/*
 * Card suits numbered 0 to 3, with NoSuit at -1 outside that range.
 */
namespace Holdem.Winner.Shared
{
    /// <summary>
    /// Summary description for Suits.
    /// </summary>
    public enum Suits
    {
        NoSuit = -1,
        Spade,
        Club,
        Diamond,
        Heart,
    }
}
