/*
 * Notification that a consumable was used, holding its master record and the quantity used, both
 * fixed at construction.
 */
using System;
using Belsavio.DataModels;

namespace Belsavio.Models.Notifications.Requests
{
    public class NotificationConsumableUse : NotificationRequest
    {
        public readonly ConsumableMaster Master;
        public readonly Int32 Quantity;
        
        public NotificationConsumableUse(ConsumableMaster master, Int32 quantity)
        {
            Master = master;
            Quantity = quantity;
        }
    }
}
