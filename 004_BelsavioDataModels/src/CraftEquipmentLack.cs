/*
 * Flags of missing requirements with None as 0; CannotCraft is Coin | Material, which is 3.
 */
using System;

namespace Belsavio.DataModels
{
    [Flags]
    public enum CraftEquipmentLack
    {
        None         = 0,
        Coin         = 1,
        Material     = 2,
        Capacity     = 4,
        EnhancerSlot = 8,
        CannotCraft  = Coin | Material,
    }
}
