/*
 * Lists the betting actions a player can take, with None meaning no action.
 */
using System;

namespace Holdem.Winner.Shared
{
    /// <summary>
    /// Summary description for Action.
    /// </summary>
    public enum Action
    {
        Fold,
        Check,
        Call,
        Bet,
        Raise,

        None,
    }
}
