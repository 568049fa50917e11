/*
 * Flags enum of alliance rights, one bit each from 0x01 to 0x4000, with None as 0; sets combine
 * with | and are tested with &, so PromoteRank | KickOut is 0x03. It shares names and bits with
 * AllianceAdministrationType and adds SeeLastLoginDateTime (0x1000) and UpdateAllianceBoard
 * (0x2000).
 */
using System;

namespace Belsavio.DataModels
{
    [Flags]
    public enum AllianceAuthorityType
    {
        None                     = 0x00,
        PromoteRank              = 0x01,
        KickOut                  = 0x02,
        Rename                   = 0x04,
        EditDescription          = 0x08,
        ChangeMemorialTitle      = 0x10,
        UpdateAllianceIcon       = 0x20,
        Recruit                  = 0x40,
        ApproveApplicants        = 0x80,
        Induce                   = 0x100,
        Assign                   = 0x200,
        SwitchLeader             = 0x400,
        Dissolve                 = 0x800,
        SeeLastLoginDateTime     = 0x1000,
        UpdateAllianceBoard      = 0x2000,
        ChangeLanguageCode       = 0x4000,
    }
}
