/*
 * Flag set of reasons a barrier cannot be used, combinable bitwise.
 */
using System;

namespace Belsavio.Models
{
    [Flags]
    public enum BarrierUnusableReason
    {
        None = (1 << 0),
        IsInCentral = (1 << 1),
        HasRallyAttack = (1 << 2),
    }
}
