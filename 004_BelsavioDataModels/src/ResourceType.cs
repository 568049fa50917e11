/*
 * A flag set of resource kinds. Any is 0, and OtherThanCoin is 15, which is 1|2|4|8, every bit
 * except Coin's 16.
 */
using System;

namespace Belsavio.DataModels
{
    [Flags()]
    public enum ResourceType
    {
        Any    =  0,
        Wood   =  1,
        Stone  =  2,
        Ore    =  4,
        Food   =  8,
        Coin   = 16,
        OtherThanCoin = 15,
    }
}
