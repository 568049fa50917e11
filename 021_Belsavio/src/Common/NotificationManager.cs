/*
 * Queues emphasized notifications pushed by the notification model and shows them one after
 * another as modal dialogs while the player is logged in. Logging in subscribes the queue to the
 * model's stream and starts a coroutine loop. Logging out disposes that subscription and cancels
 * the loop's token. The subscription fills the shared queue and the loop empties it. After each
 * push the loop drains the queue and awaits each dialog before dequeuing the next, so the dialogs
 * appear in sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using WelneLio;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Models.Notifications.Requests;
using Belsavio.Pages;
using Belsavio.Pages.SuspensionManagement;
using Belsavio.Views.Notifications;
using System.Collections;
using TaskNavigation.Navigatables.Dialogs;

namespace Belsavio.Common
{
    // 通知の表示を管理
    public partial class NotificationManager
    {
        private readonly NotificationModel _notificationModel;
        private readonly OptionModel _optionModel;
        private readonly VibrationManager _vibration;
        private readonly RecordingSetting _recording;
        private DialogGroup _dialogGroup;
        private CompositeDisposable _disposable;
        /// <summary>
        /// Shared by the subscription, which adds to it, and by UpdateLoop, which removes from it.
        /// Logging out does not clear it, so leftover items stay queued.
        /// </summary>
        private Queue<Notification> _queue = new Queue<Notification>();
        /// <summary>
        /// A new source is made on each login. OnLoggingOut cancels it, which ends that login's
        /// UpdateLoop.
        /// </summary>
        private CancellationTokenSource _cts;

        public NotificationManager(GameModel game, DialogGroup group, VibrationManager vibration, RecordingSetting recording)
        {
            _notificationModel = game.Notification;
            _optionModel = game.Option;
            _vibration = vibration;
            _recording = recording;
            _dialogGroup = group;

            // These two subscriptions are made once, in the constructor, and are not added to
            // Disposable, so they outlive every log-out.
            game.LoggedIn.Subscribe(_ => OnLoggedIn());
            game.LoggingOut.Subscribe(_ => OnLoggingOut());
        }

        /// <summary>
        /// A disposed CompositeDisposable disposes anything added to it at once. Recreating it here
        /// lets each login after a log-out register a live subscription.
        /// </summary>
        private CompositeDisposable Disposable
        {
            get
            {
                if (_disposable == null || _disposable.IsDisposed)
                {
                    _disposable = new CompositeDisposable();
                }

                return _disposable;
            }
        }

        /// <summary>
        /// Skips a request whose Id is already in the queue, while a null Id always passes.
        /// Example: the queue holds Id 5 and the batch is [5, null, 7], so null and 7 are formatted
        /// and enqueued. Each request is checked only against the queue, not against the rest of
        /// its batch, so two requests sharing a new Id in one batch both get in.
        /// </summary>
        private void Enqueue(Queue<Notification> queue, IEnumerable<NotificationRequest> nrs)
        {
            // ToArray runs the filter and the formatting before the loop below changes the queue.
            var ns = nrs
                .Where(n => n.Id == null || queue.All(x => x.Id != n.Id))
                .Format(_vibration, _recording)
                .ToArray();

            foreach (var n in ns)
            {
                queue.Enqueue(n);
            }
        }

        private void OnLoggedIn()
        {
            Disposable.Add(
                _notificationModel.NotifiedOfEmphasis
                    .Subscribe(n => Enqueue(_queue, n)));

            _cts = new CancellationTokenSource();
            // The task is not awaited. The loop stops only through the token.
            TaskHelper.StartCoroutine(UpdateLoop(_cts.Token)).FireAndForget();
        }

        private void OnLoggingOut()
        {
            this.Disposable.Dispose();
            _cts?.Cancel();
        }

        /// <summary>
        /// Each pass waits for the next emission of the same stream that fills the queue, then
        /// shows everything queued. If no push ever arrives, nothing is shown.
        /// </summary>
        private IEnumerator UpdateLoop(CancellationToken ct)
        {
            while (!ct.IsCancellationRequested)
            {
                var t = _notificationModel.NotifiedOfEmphasis.ToFirstTask(ct);
                yield return t;
                // A wait canceled by log-out completes the task, and this check keeps that from
                // starting dialogs after log-out.
                if (ct.IsCancellationRequested)
                {
                    yield break;
                }
                
                // Any is checked again after each dialog, so items pushed while a dialog is open
                // are shown in the same drain.
                while (_queue.Any())
                {
                    yield return ShowNotificationAsync(_queue.Dequeue(), ct);
                }
            }
        }

        /// <summary>
        /// Emphasized notifications get the emphasis dialog, world news the telop; other kinds show nothing.
        /// </summary>
        private Task ShowNotificationAsync(Notification notification, CancellationToken ct)
        {
            object model = null;
            var importantWorldNews = notification as NotificationImportantWorldNews;
            var memorialTitle = notification as NotificationMemorialTitle;
            var emphasis = notification as NotificationEmphasis;
            var worldNews = notification as NotificationWorldNews;
            // The first cast that matches wins, so a notification that fits several of these types
            // takes the earliest branch.
            if (importantWorldNews != null) model = new NotificationEmphasisDialogModel(importantWorldNews, _optionModel);
            else if (memorialTitle != null) model = new NotificationEmphasisDialogModel(memorialTitle, _optionModel);
            else if (emphasis != null) model = new NotificationEmphasisDialogModel(emphasis, _optionModel);
            else if (worldNews != null) model = new NotificationTelopDialogModel(worldNews, _optionModel);
            // Unmatched kinds finish at once, so the drain moves straight on to the next item.
            return model == null ? Task.CompletedTask : _dialogGroup.ShowModalDialogAsync(model, ct);
        }
    }
}
