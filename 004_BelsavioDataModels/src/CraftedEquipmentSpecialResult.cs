/*
 * Flags of extra craft outcomes, so several bits can be set at once; None is 0.
 */
using System;

namespace Belsavio.DataModels
{
    [Flags]
    public enum CraftedEquipmentSpecialResult
    {
        None            = 0x00,
        GreatSuccess    = 0x01,
        Enhancer        = 0x02,
        InstanceAbility = 0x04,
    }
}
