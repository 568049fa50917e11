/*
 * Notification that a valiant leveled up, holding that Valiant.
 */
using Belsavio.DataModels;

namespace Belsavio.Models.Notifications.Requests
{
    public class NotificationValiantLeveledUp : NotificationRequest
    {
        public readonly Valiant Valiant;
        
        public NotificationValiantLeveledUp(Valiant valiant)
        {
            Valiant = valiant;
        }
    }
}
