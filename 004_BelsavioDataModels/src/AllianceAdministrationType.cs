/*
 * Single-bit values with the same names and bits as in AllianceAuthorityType, but without the
 * Flags attribute; 0x1000 and 0x2000 are skipped, so ChangeLanguageCode sits at 0x4000.
 */
namespace Belsavio.DataModels
{
    public enum AllianceAdministrationType
    {
        PromoteRank         = 0x01,
        KickOut             = 0x02,
        Rename              = 0x04,
        EditDescription     = 0x08,
        ChangeMemorialTitle = 0x10,
        UpdateAllianceIcon  = 0x20,
        Recruit             = 0x40,
        ApproveApplicants   = 0x80,
        Induce              = 0x100,
        Assign              = 0x200,
        SwitchLeader        = 0x400,
        Dissolve            = 0x800,
        ChangeLanguageCode  = 0x4000,
    }
}
