/*
 * Buffers notifications for NotificationView in a first-in, first-out queue. After first attach it
 * subscribes to NotificationModel batches. For each batch it drops requests whose Id is already
 * queued, formats the rest with the vibration and recording settings, enqueues them, and fires
 * Notified once per batch that added anything. The view drains the queue with Count and
 * TryDequeue.
 */
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Models.Notifications.Requests;
using Belsavio.Pages;
using Belsavio.Pages.SuspensionManagement;
using WelneLio.ComponentModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;

namespace Belsavio.Views.Notifications
{
  public class NotificationViewModel : DisposeOnDetachingBindableBase
  {
    private readonly NotificationModel _model;
    private readonly OptionModel _optionModel;
    private readonly VibrationManager _vibration;
    private readonly RecordingSetting _recording;
    private Queue<Notification> _queue = new Queue<Notification>();
    private Subject<Null> _Notified = new Subject<Null>();

    public NotificationViewModel(NotificationModel model, OptionModel optionModel, VibrationManager vibration, RecordingSetting recording)
    {
      this._model = model;
      this._optionModel = optionModel;
      this._vibration = vibration;
      this._recording = recording;
    }

    /// <summary>
    /// Returns null when empty instead of throwing; the view's drain loop uses that null as its
    /// stop condition.
    /// </summary>
    public Notification TryDequeue()
    {
      if (!this._queue.Any<Notification>())
        return null;
      return this._queue.Dequeue();
    }

    public int Count()
    {
      return this._queue.Count<Notification>();
    }

    public NotificationPositionType NotificationPosition
    {
      get
      {
        return this._optionModel.NotificationPosition;
      }
    }

    protected override void OnFirstAttaching()
    {
      base.Disposables.Add(this._model.Notified.Subscribe<IEnumerable<NotificationRequest>>(x => this.OnNotified(x)));
    }

    private void OnNotified(IEnumerable<NotificationRequest> notifications)
    {
      // Requests without an Id always pass. An Id is compared only with notifications still
      // queued, so one already dequeued and shown can be queued again.
      Func<NotificationRequest, bool> isNotQueued = n =>
      {
        if (!n.Id.HasValue)
          return true;
        return this._queue.All<Notification>(x => x.Id != n.Id);
      };
      IEnumerable<NotificationRequest> notificationRequests = notifications.Where<NotificationRequest>(isNotQueued);
      IEnumerable<Notification> formatted = notificationRequests.Format(this._vibration, this._recording);
      bool enqueued = false;
      foreach (Notification notification in formatted)
      {
        this._queue.Enqueue(notification);
        enqueued = true;
      }
      // Batches that add nothing raise no signal, so the view's wait is not woken for nothing.
      if (!enqueued)
        return;
      this._Notified.OnNext((Null) null);
    }

    /// <summary>
    /// Sound choice per type is delegated to the user's options.
    /// </summary>
    public bool PlaysNotificationSound(NotificationSoundType soundType)
    {
      return this._optionModel.ShouldPlayNotificationSound(soundType);
    }

    public IObservable<Null> Notified
    {
      get
      {
        return this._Notified;
      }
    }
  }
}
