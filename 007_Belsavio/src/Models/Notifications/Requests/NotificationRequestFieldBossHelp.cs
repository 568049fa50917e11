/*
 * Notification asking for help against a field boss, holding its master record, which only this
 * class can reassign.
 */
using Belsavio.DataModels;

namespace Belsavio.Models.Notifications.Requests
{
    public class NotificationRequestFieldBossHelp : NotificationRequest
    {
        public FieldBossMaster FieldBoss { get; private set; }
        
        public NotificationRequestFieldBossHelp(FieldBossMaster fieldBoss)
        {
            FieldBoss = fieldBoss;
        }
    }
}
