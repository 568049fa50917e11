/*
 * Always-emphasized notification about the colosseum world visiting limit, carrying the remaining
 * time as a TimeSpan.
 */
using System;

namespace Belsavio.Models.Notifications.Requests
{
    public class NotificationVisitingLimitForColosseumWorld : NotificationRequest
    {
        public TimeSpan Remainder { get; }
        
        public override Boolean IsEmphasized => true;

        public NotificationVisitingLimitForColosseumWorld(TimeSpan remainder)
        {
            Remainder = remainder;
        }
    }
}
