/*
 * Base for notification requests: no id and not emphasized unless a subclass overrides these.
 */
namespace Belsavio.Models.Notifications.Requests
{
    public abstract class NotificationRequest
    {
        protected NotificationRequest()
        {
        }

        public virtual int?  Id          => null;
        public virtual bool IsEmphasized => false;
    }
}
