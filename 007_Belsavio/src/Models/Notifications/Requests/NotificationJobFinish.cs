/*
 * Notification that a job finished, holding the finished Job.
 */
using Belsavio.DataModels;

namespace Belsavio.Models.Notifications.Requests
{
    public class NotificationJobFinish : NotificationRequest
    {
        public readonly Job Job;
        
        public NotificationJobFinish(Job job)
        {
            Job = job;
        }
    }
}
