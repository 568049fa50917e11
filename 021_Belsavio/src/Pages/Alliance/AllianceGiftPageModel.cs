/*
 * Drives the alliance gift page. The constructor seeds the bindable gift count, loyalty points,
 * VIP rank and VIP state, and the badge holder and VIP repository streams keep them current
 * afterwards. LoadAsync fetches the gift collection, and Invalidate stores the filtered gifts in
 * _gifts. The Start and Next states read _gifts, so LoadAsync has to finish before the channel
 * from CreateChannel runs. That channel runs a state machine that sends progress messages and
 * branches on the Ready replies. While a single open is in progress, _isOnOpen and _onOpenChanged
 * hold badge count updates back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.Common;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Pages.Alliance.Progress;
using TaskInteraction;
using TaskStateMachine;

namespace Belsavio.Pages.Alliance
{
    public class AllianceGiftPageModel : DisposeOnDetachingBindableBase
    {
        /// <summary>
        /// The integer values of these members are the state keys that RunAsync registers with the
        /// StateMachine. End, value 0, has no registered handler and is chosen when no gifts are
        /// available.
        /// </summary>
        enum ModelState
        {
            End     = 0,
            Start   = 1,
            Open    = 2,
            Next    = 3,
            OpenAll = 4
        }

        /// <summary>
        /// Both flags travel as one value, so a change to either one raises a single VipState
        /// notification.
        /// </summary>
        public struct VipStateFlags
        {
            public bool LacksVipRankForAllReceive;
            public bool HasActivatingVip;
        }

        /// <summary>
        /// Backing storage for the bindable properties. Because _value is a field and not a
        /// property, SetProperty can take a ref to each of its fields directly.
        /// </summary>
        struct NotifyRecord
        {
            public int GiftCount;
            public long LoyaltyPoint;
            public int VipRank;

            public VipStateFlags VipState;
        }

        /// <summary>
        /// Pack sizes passed to Filter in Invalidate: 20 when the group model reports a high gift
        /// quantity, otherwise 9.
        /// </summary>
        const int AllianceGiftQuantityMiddle = 9;
        const int AllianceGiftQuantityHigh = 20;
        /// <summary>
        /// Only OpenIterator clears this. Before the first open, StartIterator has already sent the
        /// list, so OpenIterator sends it only on later runs.
        /// </summary>
        bool _isFirstOpen = true;
        NotifyRecord _value;
        IEnumerable<AllianceGift> _gifts;
        AllianceGroupModel _groupModel;

        IEnumerable<AllianceGift> _receivedAllianceGifts;
        /// <summary>
        /// True from the start of an OpenIterator run until it finishes or fails. While it is set,
        /// badge count changes wait for the next _onOpenChanged emission.
        /// </summary>
        bool _isOnOpen;

        /// <summary>
        /// Fires when an open begins, when it ends or fails, and after open-all. Deferred GiftCount
        /// updates complete on its next emission.
        /// </summary>
        Subject<Null> _onOpenChanged = new Subject<Null>();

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

        public int VipRank
        {
            get { return _value.VipRank; }
            set { SetProperty(ref _value.VipRank, value, VipRankProperty); }
        }

        public VipStateFlags VipState
        {
            get { return _value.VipState; }
            set { SetProperty(ref _value.VipState, value, VipStateProperty); }
        }

        public bool IsAllianceGiftQuantityHigh => _groupModel.IsAllianceGiftQuantityHigh;

        AllianceModel AllianceModel => _groupModel.AllianceModel;

        VipRepository VipRepository => _groupModel.VipRepository;

        static readonly PropertyChangedEventArgs GiftCountProperty =
            new PropertyChangedEventArgs("GiftCount");

        static readonly PropertyChangedEventArgs LoyaltyPointProperty =
            new PropertyChangedEventArgs("LoyaltyPoint");

        static readonly PropertyChangedEventArgs VipRankProperty =
            new PropertyChangedEventArgs("VipRank");

        static readonly PropertyChangedEventArgs VipStateProperty =
            new PropertyChangedEventArgs("VipState");

        IEnumerable<AllianceGift> _openedItems { get; set; }

        public AllianceGiftPageModel(AllianceGroupModel groupModel)
        {
            _groupModel = groupModel;

            var badgeHolder = AllianceModel.GetBadgeHolder(BadgeType.AllianceGift);
            // The badge item may be null, and then the count starts at 0.
            GiftCount = badgeHolder.Item?.Count ?? 0;
            LoyaltyPoint = GetLoyaltyPoint();

            // Cancelled on dispose. Its token is passed to ToFirstTask for count updates that are
            // still waiting on _onOpenChanged.
            var cts = new CancellationTokenSource();

            Disposables.Add(Disposable.Create(() =>
            {
                cts.Cancel();
            }));

            Disposables.Add(((INotifyItemChanged<Badge>)badgeHolder).Changed
                .Subscribe(b =>
                {
                    // Outside an open, the new count is applied immediately. During an open, it is
                    // applied on the next _onOpenChanged emission, which OpenIterator raises when
                    // it finishes or fails.
                    if (!_isOnOpen)
                    {
                        GiftCount = b.Item.Count;
                        return;
                    }
                    _onOpenChanged.ToFirstTask(cts.Token)
                        .Then(_ =>
                        {
                            GiftCount = b.Item.Count;
                        }).FireAndForget();
                })
            );

            VipRank = VipRepository.VipRankFromPoint;
            VipState = new VipStateFlags
            {
                LacksVipRankForAllReceive = AllianceModel.LacksVipRankForOpenAllGifts,
                HasActivatingVip = VipRepository.HasActivatingVip
            };

            Disposables.Add(VipRepository.VipRankFromPointChanged
                .Subscribe(x => VipRank = x)
            );

            // CombineLatest emits only after both the rank stream and the activating-VIP stream
            // have produced a value, so VipState keeps the flags set above until then. Each rank
            // change re-reads LacksVipRankForOpenAllGifts from the alliance model.
            Disposables.Add(
                VipRepository.VipRankFromPointChanged.Select(_ => AllianceModel.LacksVipRankForOpenAllGifts)
                    .CombineLatest(VipRepository.HasActivatingVipChanged, (l, a) => new VipStateFlags
                    {
                        LacksVipRankForAllReceive = l,
                        HasActivatingVip = a
                    })
                    .Subscribe(x => VipState = x)
            );
        }

        public int RequiredRankForOpenAllAllianceGifts => AllianceModel.RequiredRankForOpenAllAllianceGifts;

        long GetLoyaltyPoint()
        {
            var parameter = AllianceModel.LoyaltyPointHolder.Item;
            // Returns 0 when the holder has no item yet.
            return parameter?.Value ?? 0L;
        }

        void Invalidate(AllianceGiftCollection allianceGiftCollection)
        {
            var packSize = IsAllianceGiftQuantityHigh ? AllianceGiftQuantityHigh : AllianceGiftQuantityMiddle;
            _gifts = allianceGiftCollection.Items.EmptyIfNull().Filter(packSize);
            _openedItems = allianceGiftCollection.OpenedItems;
        }

        public Task LoadAsync()
        {
            return AllianceModel.GetAllianceGiftsAsync()
                .OnSuccess(r => { Invalidate(r); });
        }

        public Channel<IAllianceGiftAcquisitionProgress> CreateChannel()
        {
            return new Channel<IAllianceGiftAcquisitionProgress>(RunAsync);
        }

        /// <summary>
        /// Open and OpenAll are registered with the state that follows them, Next and Start. Start
        /// and Next choose their successor through the setNextState callback passed to
        /// StartCoroutine&lt;int&gt;. Any error is sent to the channel as ErrorRaised.
        /// </summary>
        Task RunAsync(Channel<IAllianceGiftAcquisitionProgress> channel, CancellationToken ct)
        {
            var stateMachine = new StateMachine();
            stateMachine.Add((int)ModelState.Start, ct0 =>
                TaskHelper.StartCoroutine<int>(c => StartIterator(c, channel, ct0)));
            stateMachine.Add((int)ModelState.Open, ct0 => {
                return TaskHelper.StartCoroutine(OpenIterator(channel, ct0));
            }, (int)ModelState.Next);
            stateMachine.Add((int)ModelState.Next, ct0 =>
            {
                return TaskHelper.StartCoroutine<int>(c => NextIterator(c, channel, ct0));
            });
            stateMachine.Add((int)ModelState.OpenAll, ct0 => {
                return TaskHelper.StartCoroutine(OpenAllIterator(channel, ct0));
            }, (int)ModelState.Start);

            stateMachine.OnError = ex => channel.SendAsync(new ErrorRaised(ex));
            
            // Runs from Start. The trailing 0 equals the value of ModelState.End.
            return stateMachine.RunAsync(ct, (int)ModelState.Start, 0);
        }

        IEnumerator StartIterator(Action<int> setNextState, Channel<IAllianceGiftAcquisitionProgress> channel, CancellationToken ct0)
        {
            // Available gifts are counted once. The same count goes into Ready and decides between
            // End and the open states.
            var giftCount = _gifts.GetAvailable().Count();

            if(giftCount > 0)
            {
                // The list is sent only when something can be opened, and it goes out before
                // Ready.
                var listed = new AllianceGiftsListed(_gifts);
                yield return channel.SendAsync(listed);
                if(ct0.IsCancellationRequested)
                    yield break;
            }

            // The second argument is true here and false in NextIterator. VipState is passed as a
            // getter, so the receiver reads the flags that are current when it evaluates them.
            var ready = new Ready(giftCount, true, RequiredRankForOpenAllAllianceGifts, () => VipState);
            yield return channel.SendAsync(ready);
            if(ct0.IsCancellationRequested)
                yield break;

            if(giftCount <= 0)
            {
                // With no gifts, Ready is still sent before the machine moves to End.
                setNextState((int)ModelState.End);
                yield break;
            }

            // Response is read after SendAsync completes. ReceiveAll leads to OpenAll, while
            // Receive and any other value reach Open.
            switch(ready.Response)
            {
            case ReadyResult.Receive:
                break;
            case ReadyResult.ReceiveAll:
                setNextState((int)ModelState.OpenAll);
                yield break;
            }
            setNextState((int)ModelState.Open);
        }

        IEnumerator NextIterator(Action<int> setNextState, Channel<IAllianceGiftAcquisitionProgress> channel, CancellationToken ct0)
        {
            // Unlike StartIterator, Ready goes out before the count check and no list is sent
            // here. OpenIterator sends the refreshed list itself.
            var giftCount = _gifts.GetAvailable().Count();

            var ready = new Ready(giftCount, false, RequiredRankForOpenAllAllianceGifts, () => VipState);
            yield return channel.SendAsync(ready);
            if(ct0.IsCancellationRequested)
                yield break;

            if(giftCount <= 0)
            {
                setNextState((int)ModelState.End);
                yield break;
            }

            // GiftsCleared is sent only when gifts remain, after Ready and before branching.
            yield return channel.SendAsync(new GiftsCleared());
            if(ct0.IsCancellationRequested)
                yield break;

            switch(ready.Response)
            {
            case ReadyResult.Receive:
                break;
            case ReadyResult.ReceiveAll:
                setNextState((int)ModelState.OpenAll);
                yield break;
            }

            setNextState((int)ModelState.Open);
        }

        IEnumerator OpenIterator(Channel<IAllianceGiftAcquisitionProgress> channel, CancellationToken ct0)
        {
            // Starts as a completed task so that the WhenAll below works whether or not a list is
            // sent.
            var listupTask = Task.CompletedTask;
            if (!_isFirstOpen)
            {
                var listed = new AllianceGiftsListed(_gifts);
                listupTask = channel.SendAsync(listed);
            }

            _isFirstOpen = false;
            // Set before _onOpenChanged fires, so badge changes that arrive from here on are
            // deferred.
            _isOnOpen = true;

            _onOpenChanged.OnNext(null);

            // Captured before the request, so AllianceGiftsOpened can carry both the before and
            // after loyalty values.
            var prevLoyaltyPoint = LoyaltyPoint;
            var receive = ReceiveGiftsAsync();

            var openTask = Task.WhenAll(receive, listupTask);
            // The empty continuation completes even when openTask faults or is cancelled. The
            // coroutine therefore always resumes here and can reset _isOnOpen before handling the
            // failure.
            yield return openTask.ContinueWith(_ => { }, TaskContinuationOptions.ExecuteSynchronously);
            if (ct0.IsCancellationRequested || openTask.Status != TaskStatus.RanToCompletion)
            {
                _isOnOpen = false;
                _onOpenChanged.OnNext(null);
                if (ct0.IsCancellationRequested) yield break;
                // Reached when not cancelled but failed. GetResult rethrows the original exception
                // from openTask out of the coroutine.
                openTask.GetAwaiter().GetResult();
            }

            // Reaching this line means openTask ran to completion, so receive.Result neither
            // blocks nor throws.
            _receivedAllianceGifts = receive.Result;
            LoyaltyPoint = GetLoyaltyPoint();

            var opened = new AllianceGiftsOpened(_receivedAllianceGifts,
                new Fraction<long>(prevLoyaltyPoint, LoyaltyPoint));

            yield return channel.SendAsync(opened);

            _isOnOpen = false;
            // Fired only after the opened message has been sent, which releases deferred GiftCount
            // updates.
            _onOpenChanged.OnNext(null);
        }

        IEnumerator OpenAllIterator(Channel<IAllianceGiftAcquisitionProgress> channel, CancellationToken ct0)
        {
            // CancellationToken.None keeps the open-all request itself from being cancelled. ct0
            // is checked only after it completes.
            var rewardsTask = OpenAllAllianceGiftsAsync(CancellationToken.None);

            yield return rewardsTask;
            if(ct0.IsCancellationRequested)
                yield break;

            // before is the last stored LoyaltyPoint and after is read fresh from the holder. For
            // example, 120 stored and 180 now gives Fraction(120, 180).
            var before = LoyaltyPoint;
            var after = GetLoyaltyPoint();

            yield return channel.SendAsync(
                new AllianceGiftsAllOpened(
                    rewardsTask.Result, new Fraction<long>(before, after)
                )
            );

            // Replaces _gifts and _openedItems with those of a newly constructed collection before
            // the machine returns to Start, which counts _gifts again.
            Invalidate(new AllianceGiftCollection());

            LoyaltyPoint = after;
            _onOpenChanged.OnNext(null);
        }

        public Task<IEnumerable<AllianceGift>> ReceiveGiftsAsync()
        {
            // Only non-expired gifts from the filtered set are requested.
            var giftIds = _gifts.Where(x => !x.IsExpired).Select(x => x.Id).ToArray();

            return AllianceModel.OpenAllianceGiftsAsync(giftIds)
                .OnSuccess(r =>
                {
                    // Invalidate must run before the lookup, because GetReceivedAllianceGifts
                    // reads the _openedItems it sets.
                    Invalidate(r);
                    return GetReceivedAllianceGifts(giftIds);
                });
        }

        IEnumerable<AllianceGift> GetReceivedAllianceGifts(IEnumerable<int> giftIds)
        {
            // Keeps the order of the requested ids and drops ids with no opened match. For
            // example, ids 4, 7, 9 with opened items 9 and 4 yield gift 4, then gift 9. If
            // _openedItems holds an id more than once, the first match wins.
            return giftIds
                .Select(x => _openedItems.FirstOrDefault(y => x == y.Id))
                .Where(x => x != null)
                .ToArray();
        }

        Task<OpenAllAllianceGiftsResponse> OpenAllAllianceGiftsAsync(CancellationToken ct)
        {
            return AllianceModel.OpenAllAllianceGiftsAsync(ct);
        }
    }

}
