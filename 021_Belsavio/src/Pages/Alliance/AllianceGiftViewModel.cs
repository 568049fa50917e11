/*
 * Drives alliance gift opening. LoadAsync fills the gift list, and each channel then runs a state
 * machine that sends progress messages to the view. Start lists the available gifts and sends a
 * Ready that asks for confirmation. Open opens every unexpired gift on the server, refreshes the
 * gift list and loyalty points, and reports what was opened. Next sends Ready without
 * confirmation, then either relists and goes back to Open or goes to Close. GiftCount follows the
 * gift badge, but a badge change that arrives while Open runs is held until Open signals that it
 * has finished.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Pages.Alliance.Progress;
using WelneLio;
using WelneLio.Common;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using TaskInteraction;
using TaskStateMachine;

namespace Belsavio.Pages.Alliance
{
    public class AllianceGiftViewModel : DisposeOnDetachingBindableBase
    {
        private static readonly PropertyChangedEventArgs GiftCountProperty =
            new PropertyChangedEventArgs(nameof(GiftCount));

        private static readonly PropertyChangedEventArgs LoyaltyPointProperty =
            new PropertyChangedEventArgs(nameof(LoyaltyPoint));

        /// <summary>
        /// Holds the GiftCount and LoyaltyPoint backing fields.
        /// </summary>
        private NotifyRecord _value;

        private readonly AllianceModel _model;

        /// <summary>
        /// Replaced by each Invalidate, and null until LoadAsync or ReceiveGiftsAsync succeeds; the
        /// iterators read it without a null check.
        /// </summary>
        private IEnumerable<AllianceGift> _gifts;

        private IEnumerable<AllianceGift> _receivedAllianceGifts;

        /// <summary>
        /// True only while OpenIterator runs; the badge handler reads it to decide whether to defer
        /// an update.
        /// </summary>
        private bool _isOnOpen;

        /// <summary>
        /// Signalled on entry to and exit from OpenIterator; deferred badge updates wait for its
        /// next signal.
        /// </summary>
        private Subject<Null> _onOpenChanged = new Subject<Null>();

        public AllianceGiftViewModel(AllianceModel model)
        {
            _model = model;
            var giftHolder = _model.GetBadgeHolder(BadgeType.AllianceGift);
            // The holder's Item may be null before any badge has arrived, which gives 0.
            GiftCount = giftHolder.Item != null ? giftHolder.Item.Count : 0;
            LoyaltyPoint = GetLoyaltyPoint();

            // Cancelled on disposal so that deferred badge updates still waiting on _onOpenChanged
            // are dropped.
            var cts = new CancellationTokenSource();
            Disposables.Add(() =>
            {
                cts.Cancel();
            });

            Disposables.Add(
                giftHolder.Changed
                    .Subscribe(b =>
                    {
                        // Outside opening the count is applied at once; during opening each change
                        // waits for the next _onOpenChanged signal, which the finally block in
                        // OpenIterator raises, and then applies its own count.
                        if (!_isOnOpen)
                            GiftCount = b.Item.Count;
                        else
                        {
                            _onOpenChanged.ToFirstTask(cts.Token)
                            .Then(_ => GiftCount = b.Item.Count).FireAndForget();
                        }
                    }));
        }

        public int GiftCount
        {
            get { return _value.GiftCount; }
            set { SetProperty(ref _value.GiftCount, value, GiftCountProperty); }
        }

        public long LoyaltyPoint
        {
            get { return _value.LoyaltyPoint; }
            set { SetProperty(ref _value.LoyaltyPoint, value, LoyaltyPointProperty); }
        }

        public IEnumerable<AllianceGift> OpenedItems { get; private set; }

        private long GetLoyaltyPoint()
        {
            // A missing holder item reads as 0 points.
            return _model.LoyaltyPointHolder.Item?.Value ?? 0;
        }

        private void Invalidate(AllianceGiftCollection allianceGiftCollection)
        {
            // Items may be null; EmptyIfNull turns that into an empty sequence before filtering by
            // the two notice periods.
            _gifts =
                allianceGiftCollection.Items.EmptyIfNull().Filter(NotificationConstants.AllianceGiftExpirationNoticePeriod,
                    NotificationConstants.AllianceGiftSoonExpirationNoticePeriod);
            // GetReceivedAllianceGifts matches opened ids against this list.
            OpenedItems = allianceGiftCollection.OpenedItems;
        }

        public Task LoadAsync()
        {
            return _model.GetAllianceGiftsAsync().OnSuccess(r => Invalidate(r));
        }

        public Channel<IAllianceGiftAcquisitionProgress> CreateChannel()
        {
            // Each channel runs its own RunAsync, but all runs share this view model's _gifts and
            // _isOnOpen.
            return new Channel<IAllianceGiftAcquisitionProgress>(RunAsync);
        }

        private Task RunAsync
            (Channel<IAllianceGiftAcquisitionProgress> channel, CancellationToken ct)
        {
            // Start and Next choose their successor through the int callback, while Open always
            // goes on to Next.
            var stateMachine = new StateMachine
            {
                {AllianceGiftAcquisitionVisibleState.Start, ct0 => TaskHelper.StartCoroutine<int>(
                    c => StartIterator(c, channel, ct0))},
                {AllianceGiftAcquisitionVisibleState.Open, ct0 => TaskHelper.StartCoroutine(OpenIterator(channel, ct0)), AllianceGiftAcquisitionVisibleState.Next},
                {AllianceGiftAcquisitionVisibleState.Next, ct0 => TaskHelper.StartCoroutine<int>(
                    c => NextIterator(c, channel, ct0))},
            };
            // An error in any state leads to Close.
            stateMachine.StateAfterError = AllianceGiftAcquisitionVisibleState.Close;
            return stateMachine.RunAsync(ct, AllianceGiftAcquisitionVisibleState.Start);
        }

        private System.Collections.IEnumerator StartIterator(Action<int> setNextState, 
            Channel<IAllianceGiftAcquisitionProgress> channel, CancellationToken ct0)
        {
            // The available count decides the path: with 3 gifts it lists them, sends Ready(3,
            // confirm), then goes to Open; with 0 it sends only Ready and goes to Close.
            var giftCount = _gifts.GetAvailable().Count();
            if (giftCount > 0)
            {
                var listed = new AllianceGiftsListed(_gifts);
                yield return channel.SendAsync(listed);
                // Each send is followed by a cancellation check, so a cancelled run stops without
                // choosing a next state.
                if (ct0.IsCancellationRequested)
                    yield break;
            }

            var ready = new Ready(
                giftCount: giftCount,
                shouldConfirm: true);
            yield return channel.SendAsync(ready);
            if (ct0.IsCancellationRequested)
                yield break;

            if (giftCount <= 0)
            {
                setNextState(AllianceGiftAcquisitionVisibleState.Close);
                yield break;
            }
            setNextState(AllianceGiftAcquisitionVisibleState.Open);
        }

        private System.Collections.IEnumerator NextIterator(Action<int> setNextState,
            Channel<IAllianceGiftAcquisitionProgress> channel, CancellationToken ct0)
        {
            // By now _gifts has been replaced by the Invalidate in ReceiveGiftsAsync, so this
            // counts the gifts that are left.
            var giftCount = _gifts.GetAvailable().Count();

            var ready = new Ready(
                giftCount: _gifts.GetAvailable().Count(),
                shouldConfirm: false);
            yield return channel.SendAsync(ready);
            if (ct0.IsCancellationRequested)
                yield break;

            if (giftCount <= 0)
            {
                setNextState(AllianceGiftAcquisitionVisibleState.Close);
                yield break;
            }

            // The previous listing is cleared before the remaining gifts are listed again.
            yield return channel.SendAsync(new GiftsCleared());
            if (ct0.IsCancellationRequested)
                yield break;

            var listed = new AllianceGiftsListed(_gifts);
            yield return channel.SendAsync(listed);
            if (ct0.IsCancellationRequested)
                yield break;

            setNextState(AllianceGiftAcquisitionVisibleState.Open);
        }

        private System.Collections.IEnumerator OpenIterator(
            Channel<IAllianceGiftAcquisitionProgress> channel, CancellationToken ct0)
        {
            // Badge changes from this point on are deferred until the finally block signals.
            _isOnOpen = true;
            _onOpenChanged.OnNext(null);
            try
            {
                // Captured before opening so the message carries both values, for example 120
                // before and 150 after gives Fraction(120, 150).
                var prevLoyaltyPoint = LoyaltyPoint;

                var receive = ReceiveGiftsAsync();
                // Yielding the task suspends the coroutine until it completes, so Result is read
                // only after that.
                yield return receive;
                _receivedAllianceGifts = receive.Result;
                LoyaltyPoint = GetLoyaltyPoint();

                var opened = new AllianceGiftsOpened(_receivedAllianceGifts,
                    new Fraction<long>(prevLoyaltyPoint, LoyaltyPoint));
                yield return channel.SendAsync(opened);
            }
            finally
            {
                // Also reached when receiving or sending fails or is cancelled, since the
                // coroutine runner disposes the iterator, so held badge changes always apply.
                _isOnOpen = false;
                _onOpenChanged.OnNext(null);
            }
        }

        /// <summary>
        /// Sends the ids of every unexpired gift in _gifts, then replaces _gifts from the server's
        /// response and returns the opened gifts that match those ids.
        /// </summary>
        public Task<IEnumerable<AllianceGift>> ReceiveGiftsAsync()
        {
            var giftIds = _gifts
                .Where(x => !x.IsExpired)
                .Select(x => x.Id)
                .ToArray();
            return _model.OpenAllianceGiftsAsync(giftIds)
                .OnSuccess(r =>
                {
                    Invalidate(r);
                    return GetReceivedAllianceGifts(giftIds);
                });
        }

        /// <summary>
        /// Keeps the order of giftIds and drops ids that are not in OpenedItems; for example, ids
        /// [4, 7, 9] with only 4 and 9 opened give [gift 4, gift 9].
        /// </summary>
        private IEnumerable<AllianceGift> GetReceivedAllianceGifts(IEnumerable<int> giftIds)
        {
            return giftIds
                .Select(x => OpenedItems.FirstOrDefault(y => x == y.Id))
                .Where(x => x != null)
                .ToArray();
        }

        private struct NotifyRecord
        {
            public int GiftCount;

            public long LoyaltyPoint;
        }
    }
}
