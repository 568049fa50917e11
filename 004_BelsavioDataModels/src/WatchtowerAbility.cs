/*
 * A flag set of what a watchtower shows, one bit each from 1 to 0x20. For example,
 * ShowAlert|ShowRemainderTime|ShowEnemyQuantity is 1+2+8 = 11.
 */
using System;

namespace Belsavio.DataModels
{
    [Flags()]
    public enum WatchtowerAbility
    {
        ShowAlert                  = 1,
        ShowRemainderTime          = 2,
        ShowUserNameAndPosition    = 4,
        ShowEnemyQuantity          = 8,
        ShowValiant                = 0x10,
        ShowEnemyDetail            = 0x20,
    }
}
