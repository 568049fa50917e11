/*
 * Publishes notification requests in batches through one subject, which two views split into
 * emphasized and non-emphasized requests. Batches come from notifications added to the repository
 * after login, one per batch, and from the typed Enqueue helpers called by other models. Every
 * path ends in the params Enqueue, which drops the batch while the single-player tutorial is
 * active.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using WelneLio.Inventories;
using Belsavio.DataModels;
using Belsavio.Models.Notifications.Requests;

namespace Belsavio.Models
{
    public class NotificationModel : ChildModelBase
    {
        /// <summary>
        /// Fixed id given to the alert that the client builds itself when auto-repeat attack stops.
        /// </summary>
        const int AutoRepeatAttackNotificationId = -1;

        private Subject<IEnumerable<NotificationRequest>> _Notified = new Subject<IEnumerable<NotificationRequest>>();

        INotifyItemChanged<Notification> Notifications => Parent.Repository.Notifications;

        protected override void OnLoggedIn(GetLoginDataResponse loginData)
        {
            // The method group resolves to the private Enqueue(Notification), so each added
            // notification becomes its own one-item batch.
            Disposables.Add(
                this.Notifications
                    .ItemAdded()
                    .Subscribe(Enqueue)
            );
        }

        /// <summary>
        /// Filtering is done per batch, so a subscriber can receive an empty sequence when a batch
        /// holds only requests of the other kind.
        /// </summary>
        public IObservable<IEnumerable<NotificationRequest>> Notified => _Notified.Select(x => x.Where(y => !y.IsEmphasized));
        public IObservable<IEnumerable<NotificationRequest>> NotifiedOfEmphasis => _Notified.Select(x => x.Where(y => y.IsEmphasized));

        internal void EnqueueConsumableUse(ConsumableMaster used, int? quantity = null) 
        {
            // A missing quantity is reported as 1.
            Enqueue(new NotificationConsumableUse(used, quantity ?? 1));
        }

        internal void EnqueueJobFinish(Job job) 
        {
            Enqueue(new NotificationJobFinish(job));
        }
        
        internal void EnqueueSellEquipment(Equipment equipment)
        {
            Enqueue(new NotificationRequestSellEquipment(equipment));
        }

        internal void EnqueueValiantLeveledUp(Valiant valiant)
        {
            Enqueue(new NotificationValiantLeveledUp(valiant));
        }

        internal void EnqueueFirstReadingFirstSituation(FirstSituationMaster firstSituation)
        {
            Enqueue(new NotificationFirstReadingFirstSituation(firstSituation));
        }
        
        internal void EnqueueVisitingLimitForColosseumWorld(System.TimeSpan remainder)
        {
            Enqueue(new NotificationVisitingLimitForColosseumWorld(remainder));
        }

        public void EnqueueStopAutoRepeatAttack(string description)
        {
            var notification = DataModels.Notification.New(NotificationType.Alert);
            notification.Id = AutoRepeatAttackNotificationId;
            // Built here on the client with the fixed id, rather than taken from the repository.
            notification.IsLocal = true;
            notification.Description = description;
            Enqueue(new NotificationRequest[]
            {
                new NotificationRaw(notification),
            });
        }

        private void Enqueue(Notification notification)
        {
            Enqueue(new NotificationRequest[]
            {
                new NotificationRaw(notification),
            });
        }

        internal void Enqueue(params NotificationRequest[] notifications)
        {
            // チュートリアル中は抑制する
            if (Parent.Quest.IsSinglePlayerTutorial) return;

            _Notified.OnNext(notifications);
        }
    }
}
