/*
 * Notification categories, numbered 0 (Information) through 6 (AllianceGift) in order.
 */
namespace Belsavio.DataModels
{
    public enum NotificationType
    {
        Information,
        Alert,
        MemorialTitle,
        WorldNews,
        ImportantWorldNews,
        Emphasis,
        AllianceGift
    }
}
