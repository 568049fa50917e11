/*
 * Result codes for the alliance board menu and the alliance management menu. In both enums Close
 * comes first, so it has value 0.
 */
namespace Belsavio.Pages.Alliance
{
    public enum AllianceBoardMenuResult
    {
        Close,
        Edit,
        Remove,
        Notify,
        SetImportant,
        UnsetImportant,
    }

    public enum AllianceManagementMenuResult
    {
        Close,
        SendMail,
        ConfirmRank,
        ConfirmAllianceProfile,
        OpenRecruitmentSetting,
        Dissolution,
        ConfirmMemorialTitle,
    }
}
