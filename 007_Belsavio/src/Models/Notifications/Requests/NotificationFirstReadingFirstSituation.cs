/*
 * Notification raised when a first situation is first read, holding that situation's master
 * record.
 */
using Belsavio.DataModels;

namespace Belsavio.Models.Notifications.Requests
{
    public class NotificationFirstReadingFirstSituation : NotificationRequest
    {
        public readonly FirstSituationMaster Master;
        
        public NotificationFirstReadingFirstSituation(FirstSituationMaster master)
        {
            Master = master;
        }
    }
}
