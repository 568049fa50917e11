/*
 * A flag set of what a scout reveals, one bit per item from 1 to 0x80. For example,
 * Resource|SoldierQuantity|Valiant is 1+2+8 = 11.
 */
using System;

namespace Belsavio.DataModels
{
    [Flags()]
    public enum ScoutAbility
    {
        Resource            = 1,
        SoldierQuantity     = 2,
        SoldierDetail       = 4,
        Valiant             = 8,
        Reinforcement       = 0x10,
        ReinforcementUser   = 0x20,
        Building            = 0x40,
        Boost               = 0x80,
    }
}
