/*
 * Where a notification appears: Bottom is 0, the default, and Top is 1.
 */
namespace Belsavio.DataModels
{
    public enum NotificationPositionType
    {
        Bottom,
        Top,
    }
}
