/*
 * Seat positions, with NA first so that a default Position is NA.
 */
namespace Holdem.Winner.Shared
{
    /// <summary>
    /// Summary description for Position.
    /// </summary>
    public enum Position
    {
        NA,
        SB,
        BB,
        EARLY,
        MID,
        LATE,
    }
}
