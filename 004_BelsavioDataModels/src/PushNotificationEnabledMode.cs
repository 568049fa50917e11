/*
 * When push notifications are allowed: AnyTime is 0, the default, then DayTime is 1 and Off is 2.
 */
namespace Belsavio.DataModels
{
    public enum PushNotificationEnabledMode
    {
        AnyTime = 0,
        DayTime = 1,
        Off = 2,
    }
}
