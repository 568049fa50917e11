/*
 * A flag set of what an instance ability redraw lacks; Coin|Material is 3, meaning both are
 * lacking.
 */
using System;

namespace Belsavio.DataModels
{
    [Flags()]
    public enum RedrawInstanceAbilityLack
    {
        None = 0,
        Coin = 1,
        Material = 2,
    }
}
