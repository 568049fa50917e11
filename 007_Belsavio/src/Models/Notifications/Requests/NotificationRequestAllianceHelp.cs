/*
 * Notification with no data, for requesting alliance help.
 */
namespace Belsavio.Models.Notifications.Requests
{
    public class NotificationRequestAllianceHelp : NotificationRequest
    {
        public NotificationRequestAllianceHelp()
        {
        }
    }
}
