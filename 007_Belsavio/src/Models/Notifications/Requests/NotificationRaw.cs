/*
 * Wraps a server Notification and forwards its Id and emphasis flag; reading either with null
 * RawData throws NullReferenceException.
 */
using Belsavio.DataModels;

namespace Belsavio.Models.Notifications.Requests
{
    public class NotificationRaw : NotificationRequest
    {
        public readonly Notification RawData;

        public NotificationRaw(Notification rawData)
        {
            RawData = rawData;
        }

        public override int?  Id          => RawData.Id;
        public override bool IsEmphasized => RawData.IsEmphasized;
    }
}
