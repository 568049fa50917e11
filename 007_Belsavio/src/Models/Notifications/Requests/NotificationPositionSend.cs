/*
 * Notification for sending positions, holding the same global position array it was given.
 */
using Belsavio.DataModels;

namespace Belsavio.Models.Notifications.Requests
{
    public class NotificationPositionSend : NotificationRequest
    {
        public readonly GlobalPosition[] Positions;
        
        public NotificationPositionSend(GlobalPosition[] positions)
        {
            Positions = positions;
        }
    }
}
