/*
 * A flag set of soldier classes; Offense is 15, which combines the four attacking bits and leaves
 * out Defense (0x10).
 */
using System;

namespace Belsavio.DataModels
{
    [Flags()]
    public enum SoldierType
    {
        Any      = 0x0,
        Infantry = 0x1,
        Ranged   = 0x2,
        Cavalry  = 0x4,
        Siege    = 0x8,
        Defense  = 0x10,
        Offense  = 0x1 | 0x2 | 0x4 | 0x8,
    }
}
