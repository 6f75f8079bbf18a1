/*
 * Two deck types, Cards and Numbers, valued 0 and 1.
 */
namespace Holdem.Winner.Shared
{
    public enum DeckType
    {
        Cards,
        Numbers,
    }
}
