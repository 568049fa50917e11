/*
 * A flag set of summonable areas, one bit each from 1 to 32; for example, Primary|ColosseumPrimary
 * is 18.
 */
using System;

namespace Belsavio.DataModels
{
    [Flags()]
    public enum SummonableAreaType
    {
        Ordinary = 1,
        Primary = 2,
        Secondary = 4,
        Colosseum = 8,
        ColosseumPrimary = 16,
        ColosseumSecondary = 32,
    }
}
