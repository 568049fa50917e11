/*
 * Notification for buying a point shop item; the Int32 quantity passed in is widened into the
 * Int64 Quantity property.
 */
using System;
using Belsavio.DataModels;

namespace Belsavio.Models.Notifications.Requests
{
    public class NotificationBuyPointShopItem : NotificationRequest
    {
        public PointShopItem Item { get; }
        public Int64           Quantity { get; }

        public NotificationBuyPointShopItem(PointShopItem item, Int32 quantity)
        {
            Item     = item;
            Quantity = quantity;
        }
    }
}
