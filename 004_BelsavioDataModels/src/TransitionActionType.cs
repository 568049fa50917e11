/*
 * Transition actions numbered 1 to 4: Page, Help, OpenUrl and AnnouncementDetail.
 */
namespace Belsavio.DataModels
{
    public enum TransitionActionType
    {
        Page               = 0x1,
        Help               = 0x2,
        OpenUrl            = 0x3,
        AnnouncementDetail = 0x4,
    }
}
