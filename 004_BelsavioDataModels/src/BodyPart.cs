/*
 * Flags enum of six part bits; Any is ~0, which sets every bit, and None is 0.
 */
using System;

namespace Belsavio.DataModels
{
    [Flags]
    public enum BodyPart
    {
        Body      = 0x01,
        Head      = 0x02,
        Legs      = 0x04,
        RightHand = 0x08,
        LeftHand  = 0x10,
        Accessory = 0x20,
        Any       = ~0x00,
        None      = 0x00,
    }
}
