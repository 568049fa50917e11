/*
 * Flags enum of situation bits in which Constant is zero and so sets no bit; HasFlag(Constant) is
 * true for every value. The WithX members are ready-made unions of single bits.
 */
using System;

namespace Belsavio.DataModels
{
    [Flags]
    public enum AbilitySituationType
    {
        Constant         = 0x00,
        Free             = 0x01,
        Capture          = 0x02,
        Present          = 0x04,
        Absent           = 0x08,
        RallyAttack      = 0x10,
        NotRallyAttack   = 0x20,
        WithFreeAndPresent = Free | Present,
        WithFreeAndAbsent = Free | Absent,
        WithFreeAndAbsentAndRallyAttack = Free | Absent | RallyAttack,
        WithCaptureAndAbsent = Capture | Absent,
    }
}
