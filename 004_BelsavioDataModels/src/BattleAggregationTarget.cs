/*
 * Flags enum whose Any is 0, so Any sets no bit.
 */
using System;

namespace Belsavio.DataModels
{
    [Flags]
    public enum BattleAggregationTarget
    {
        Any   = 0x00,
        Normal = 0x01,
        Rally = 0x02,
        BossHost = 0x04,
        SiegeTarget = 0x08,
    }
}
