/*
 * Notification asking for a piece of equipment to be sold, holding that equipment.
 */
using Belsavio.DataModels;

namespace Belsavio.Models.Notifications.Requests
{
    public class NotificationRequestSellEquipment : NotificationRequest
    {
        public readonly Equipment Equipment;
        
        public NotificationRequestSellEquipment(Equipment equipment)
        {
            Equipment = equipment;
        }
    }
}
