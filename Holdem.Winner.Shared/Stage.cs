/*
 * Betting rounds in play order, Preflop through River, numbered 0 to 3.
 */
namespace Holdem.Winner.Shared
{
    /// <summary>
    /// Summary description for Stage.
    /// </summary>
    public enum Stage
    {
        Preflop,
        Flop,
        Turn,
        River,
    }
}
