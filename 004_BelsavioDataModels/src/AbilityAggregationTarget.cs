/*
 * Flags enum of five single-bit targets; All is 0x1F, which sets every one of those five bits.
 */
using System;

namespace Belsavio.DataModels
{
    [Flags]
    public enum AbilityAggregationTarget
    {
        ValiantBasic    = 1,
        ValiantSkill    = 2,
        Equipment       = 4,
        Enhancer        = 8,
        InstanceAbility = 16,
        All             = 0x1F,
    }
}
