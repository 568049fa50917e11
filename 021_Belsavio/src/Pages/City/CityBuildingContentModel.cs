/*
 * Keeps a view model for one building slot in the city view in step with its CityPlace and the
 * related building job. It exposes the building's asset name, grade, layout, animation trigger,
 * war state and notification for data binding. On first attach it subscribes to war-state,
 * capture-job and job changes, and it starts a small state machine. That state machine waits on
 * the shared Changed stream and moves the slot between idle, upgrading and deleting states. Each
 * transition calls UpdateImage, which rewrites the bound properties, so the view gets one
 * consistent snapshot per change. All subscriptions and the state machine's cancellation are
 * registered in Disposables and end together on detach.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.ComponentModel;
using Belsavio.DataModels;
using Belsavio.Models;
using TaskStateMachine;
using UnityEngine;
using UnityEngine.UI;
using WelneLio.Inventories;

namespace Belsavio.Pages.City
{
    public class CityBuildingContentModel : DisposeOnDetachingBindableBase
    {
        /// <summary>
        /// Cached event-args instances are reused for every notification. Each name string must
        /// match its property name exactly, or bindings to that property will not refresh.
        /// </summary>
        private readonly static PropertyChangedEventArgs AssetNameProperty = new PropertyChangedEventArgs("AssetName");
        private readonly static PropertyChangedEventArgs GradeProperty = new PropertyChangedEventArgs("Grade");
        private readonly static PropertyChangedEventArgs OutlineProperty = new PropertyChangedEventArgs("Outline");
        private readonly static PropertyChangedEventArgs AnimationStateProperty = new PropertyChangedEventArgs("AnimationState");
        private readonly static PropertyChangedEventArgs WarStateProperty = new PropertyChangedEventArgs("WarState");
        private readonly static PropertyChangedEventArgs ShowHeroCapturingAnimationProperty = new PropertyChangedEventArgs("ShowHeroCapturingAnimation");
        private readonly static PropertyChangedEventArgs NotificationProperty = new PropertyChangedEventArgs("Notification");
        private readonly static PropertyChangedEventArgs ModeProperty = new PropertyChangedEventArgs("Mode");

        // 城の建物一覧のレイアウトで使用する表示順序
        // null 項目なので、1からスタートする
        public readonly static Dictionary<int, int> PlaceOrderTable = new Dictionary<int, int>
        {
            { 1,  8},
            { 2, 21},
            { 3,  1},
            { 4,  2},
            { 5,  3},
            { 6,  4},
            { 7,  5},
            { 8,  6},
            { 9,  7},
            { 10, 9},
            { 11, 10},
            { 12, 11},
            { 13, 12},
            { 14, 13},
            { 15, 14},
            { 16, 15},
            { 17, 16},
            { 18, 17},
            { 19, 18},
            { 20, 19},
            { 21, 20},
            { 22, 22},
            { 23, 23},
            { 24, 24},
            { 25, 25},
            { 26, 26},
            { 27, 27},
            { 28, 28},
        };

        /// <summary>
        /// Canvas position for each place id, read by Position through the dictionary indexer. A
        /// PlaceId outside the keys 1 to 49 therefore throws KeyNotFoundException instead of
        /// returning a default.
        /// </summary>
        private static Dictionary<int, Vector2> _placePositions = new Dictionary<int, Vector2>
        {
            { 1, new Vector2(1092f, 1220f) },
            { 2, new Vector2(1498f, 920f) },
            { 3, new Vector2(527f, 1434f) },
            { 4, new Vector2(1499f, 1610f) },
            { 5, new Vector2(657f, 1256f) },
            { 6, new Vector2(461f, 1160f) },
            { 7, new Vector2(357f, 1008f) },
            { 8, new Vector2(1813f, 1604f) },
            { 9, new Vector2(1467f, 1438f) },
            { 10, new Vector2(743f, 1052f) },
            { 11, new Vector2(567f, 944f) },
            { 12, new Vector2(285f, 780f) },
            { 13, new Vector2(1941f, 1518f) },
            { 14, new Vector2(1727f, 1378f) },
            { 15, new Vector2(1589f, 1250f) },
            { 16, new Vector2(903f, 972f) },
            { 17, new Vector2(727f, 864f) },
            { 18, new Vector2(469f, 656f) },
            { 19, new Vector2(2079f, 1348f) },
            { 20, new Vector2(1865f, 1190f) },
            { 21, new Vector2(1727f, 1072f) },
            { 22, new Vector2(1087f, 788f) },
            { 23, new Vector2(879f, 686f) },
            { 24, new Vector2(2037f, 1104f) },
            { 25, new Vector2(1919f, 976f) },
            { 26, new Vector2(1281f, 690f) },
            { 27, new Vector2(1073f, 588f) },
            { 28, new Vector2(1900f, 800f) },
            { 29, new Vector2(2694f, 1293f) },
            { 30, new Vector2(2469f, 1220f) },
            { 31, new Vector2(2619f, 1101f) },
            { 32, new Vector2(2448f,  1009f) },
            { 33, new Vector2(1389f, 381f) },
            { 34, new Vector2(1214f, 297f) },
            { 35, new Vector2(2697f, 918f) },
            { 36, new Vector2(2408f, 831f) },
            { 37, new Vector2(2199f, 721f) },
            { 38, new Vector2(1925f, 558f) },
            { 39, new Vector2(1736f, 474f) },
            { 40, new Vector2(1584f, 296f) },
            { 41, new Vector2(2626f, 713f) },
            { 42, new Vector2(2383f, 618f) },
            { 43, new Vector2(2182f,  467f) },
            { 44, new Vector2(2002f, 382f) },
            { 45, new Vector2(1831f, 286f) },
            { 46, new Vector2(2584f, 514f) },
            { 47, new Vector2(2374f, 373f) },
            { 48, new Vector2(2178f,  273f) },
            { 49, new Vector2(642f, 369f) },
        };

        /// <summary>
        /// Maps a building MasterId to the lowest ImageId that switches the layout to a tall
        /// variant. For example, MasterId 9 has threshold 4, so ImageId 3 keeps the discriminator's
        /// layout and ImageId 4 or higher becomes High. MasterIds not listed never switch.
        /// </summary>
        private static Dictionary<int, int> _highBuildingTable = new Dictionary<int, int>
        {
            { 3, 3 },
            { 5, 2 },
            { 6, 3 },
            { 7, 3 },
            { 8, 1 },
            { 9, 4 },
            { 10, 4 },
            { 11, 4 },
            { 12, 5 },
            { 13, 5 },
            { 15, 3 },
            { 18, 3 },
            { 16, 1 },
            { 17, 3 },
            { 19, 4 },
        };

        /// <summary>
        /// Its values are cast to int and used as state keys for the state machine, and Undefined
        /// is the start state.
        /// </summary>
        public enum BuildingState
        {
            Undefined,
            None,
            IsUpgrading,
            IsDeleting,
        }

        // アニメーションのトリガーとして使用する
        public enum ConstructionAnimationTrigger
        {
            Idle,
            Start,
            Active,
            Created,
            Deleted,
            Cancel,
        }

        /// <summary>
        /// Chosen in UpdateImage, first from the building's discriminator and then possibly
        /// overridden by the height table.
        /// </summary>
        public enum ConstructionLayoutType
        {
            Low,
            High,
            Stronghold,
            Academy,
            Wall,
            FlyingShipLow,
            FlyingShipHigh,
        }

        // ViewModel では構造体にする必要はないのだけど、
        // 生成サイズ小さくしたくて頑張った
        public struct ConstructionAnimationState
        {
            public ConstructionAnimationState(ConstructionAnimationTrigger trigger, bool isDeleting, ConstructionLayoutType layoutType)
            {
                Trigger = trigger;
                IsDeleting = isDeleting;
                LayoutType = layoutType;
            }

            public ConstructionAnimationTrigger Trigger { get; private set; }
            public bool IsDeleting { get; private set; }
            public ConstructionLayoutType LayoutType { get; private set; }
        }

        /// <summary>
        /// Only stored and raised through Mode; this class never reads it itself.
        /// </summary>
        public enum SelectionMode
        {
            Normal,
            MoveSource,
            MoveEnabled,
            MoveDisabled,
        }

        /// <summary>
        /// Snapshot of one change, comparing the outline the view last showed with the place's
        /// current outline. A missing outline counts as grade 0. Example: old grade 3, new grade 4,
        /// not upgrading: IsUpgraded is true and IsCanceled is false.
        /// </summary>
        class ChangedArg
        {
            private readonly BuildingOutline _oldItem;

            public ChangedArg(BuildingOutline oldItem, BuildingOutline newItem, bool isUpgrading, bool isDeleting)
            {
                _oldItem = oldItem;
                NewItem = newItem;
                IsUpgrading = isUpgrading;
                IsDeleting = isDeleting;
            }

            public BuildingOutline NewItem { get; private set; }
            /// <summary>
            /// A null item (no building) reads as grade 0, so a building going from null to null
            /// also satisfies the equal-grade test in IsCanceled.
            /// </summary>
            int OldGrade { get { return _oldItem != null ? _oldItem.Grade : 0; } }
            int NewGrade { get { return NewItem != null ? NewItem.Grade : 0; } }
            public bool IsUpgrading { get; private set; }
            public bool IsDeleting { get; private set; }
            public bool IsUpgraded { get { return OldGrade < NewGrade; } }
            public bool IsDeleted { get { return NewItem == null; } }
            public bool IsCanceled { get { return (!IsUpgrading && !IsDeleting && OldGrade == NewGrade); } }
            /// <summary>
            /// This is a reference comparison, so any replaced outline instance counts as a move
            /// while nothing is in progress, even at the same grade.
            /// </summary>
            public bool IsMoved { get { return (!IsUpgrading && !IsDeleting && _oldItem != NewItem); } }

            public override string ToString()
            {
                return "OldGrade:" + OldGrade + " NewGrade:" + NewGrade + " IsUpgrading:" + IsUpgrading + " IsDeleting:" + IsDeleting
                    + " IsUpgraded:" + IsUpgraded + " IsDeleted:" + IsDeleted + " IsCanceled" + IsCanceled + " IsMoved:" + IsMoved;
            }
        }

        /// <summary>
        /// Lazily built by the Changed getter and shared by every transition, so all of them see
        /// the same ChangedArg for each change.
        /// </summary>
        private IObservable<ChangedArg> _changed;
        private InventoryItemHolder<JobContentModel> _relatedJob;

        /// <summary>
        /// Only stores its inputs; all subscriptions are deferred to OnFirstAttaching, so nothing
        /// runs until the model is first attached.
        /// </summary>
        public CityBuildingContentModel(CityPlace place, InventoryItemHolder<JobContentModel> relatedBuildingJob)
        {
            CityPlace = place;
            _relatedJob = relatedBuildingJob;
        }

        internal CityPlace CityPlace { get; private set; }

        /// <summary>
        /// The order here matters: the first read of Changed creates the published pipeline. That
        /// pipeline captures the SynchronizationContext current at that moment, which is then used
        /// for all later change handling.
        /// </summary>
        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();
            var postWarHolder = CityPlace.PostWarHolder;
            WarState = postWarHolder.Item.GetWarState();
            // Initial values are set before subscribing, because the subscriptions only fire on
            // later changes.
            ShowHeroCapturingAnimation = GetShowHeroCapturingAnimation(CityPlace, CityPlace.HasCapturingJob);
            Disposables.Add(postWarHolder.ItemChanged().Subscribe(x =>
            {
                WarState = x.GetWarState();
            }));
            // The flag is recomputed both when the capturing job changes and when the outline
            // changes, since either one can turn a prison building on or off.
            var showHeroCapturingAnimationChanged = Observable.Merge(
                CityPlace.HasCapturingJobChanged,
                Changed.Select(_ => CityPlace.HasCapturingJob)
                );
            Disposables.Add(showHeroCapturingAnimationChanged.Subscribe(hasJob =>
            {
                ShowHeroCapturingAnimation = GetShowHeroCapturingAnimation(CityPlace, hasJob);
            }));
            // Both properties derive from the job, so they are re-announced whenever the job
            // holder changes.
            Disposables.Add(_relatedJob.SubscribeItemChanged(_ =>
            {
                OnPropertyChanged("JobShorteningAbility");
                OnPropertyChanged("RelatedJob");
            }));
            // Detaching disposes the token source's cancel action, which stops the state machine's
            // pending waits. The returned task is deliberately not awaited.
            var cts = new CancellationTokenSource();
            Disposables.Add(Disposable.Create(() => cts.Cancel()));
            RunBuildingAnimationAsync(cts.Token);
        }

        /// <summary>
        /// True only when the place holds a Prison-type building and a capturing job exists; an
        /// empty place always yields false.
        /// </summary>
        private bool GetShowHeroCapturingAnimation(CityPlace place, bool hasCapturingJob)
        {
            var outline = place.BuildingOutline.Item;
            if (outline == null)
            {
                return false;
            }

            var isHeroPlace = (outline.BuildingMaster.Discriminator == BuildingMasterType.Prison);
            return hasCapturingJob && isHeroPlace;
        }

        /// <summary>
        /// Acts only on the filtered RelatedJob, so a job that belongs to another place is ignored.
        /// Abilities other than the two handled cases do nothing. The started task is not observed.
        /// </summary>
        internal void ShortBuildingJob()
        {
            var job = RelatedJob;
            if (job == null)
            {
                return;
            }

            switch (job.ShorteningAbility)
            {
                case JobShorteningAbility.CompleteInstantly:
                    job.FreeShorteningAsync().FireAndForget();
                    break;
                case JobShorteningAbility.RequestAllianceHelp:
                    job.RequestAllianceHelpAsync().FireAndForget();
                    break;
            }
        }

        #region UI Data
        public int PlaceId { get { return CityPlace.PlaceId; } }
        /// <summary>
        /// A missing inside flag in the master is treated as outside.
        /// </summary>
        public bool IsInside { get { return CityPlace.CityPlaceMaster.IsInside ?? false; } }
        public bool CanMoveBuilding { get { return CityPlace.Movability == BuildingMovability.Movable; } }
        public Vector2 Position { get { return _placePositions[PlaceId]; } }
        /// <summary>
        /// This is a plain property with no change notification.
        /// </summary>
        public bool IsSelected { get; set; }
        #endregion

        #region ViewModel Data
        /// <summary>
        /// Reads from CityPlace.RelatedJob rather than from _relatedJob. When no job is present it
        /// returns None.
        /// </summary>
        public JobShorteningAbility JobShorteningAbility
        {
            get
            {
                JobBuilding job = CityPlace.RelatedJob.Item;
                return job == null ? JobShorteningAbility.None : job.ShorteningAbility;
            }
        }

        /// <summary>
        /// A building job whose PlaceId differs from this place is hidden and returns null.
        /// Non-building jobs and jobs for this place pass through unchanged.
        /// </summary>
        public JobContentModel RelatedJob
        {
            get
            {
                var job = _relatedJob.Item;
                if (job != null && job.Job is IJobBuilding && ((IJobBuilding)job.Job).PlaceId != CityPlace.PlaceId)
                {
                    return null;
                }
                return _relatedJob.Item;
            }
        }

        /// <summary>
        /// Every notifying property stores its value in a field of _value and passes that field by
        /// reference to SetProperty.
        /// </summary>
        public string AssetName
        {
            get { return _value.AssetName; }
            set { SetProperty(ref _value.AssetName, value, AssetNameProperty); }
        }

        public int? Grade
        {
            get { return _value.Grade; }
            set { SetProperty(ref _value.Grade, value, GradeProperty); }
        }

        public BuildingOutline Outline
        {
            get { return _value.Outline; }
            set { SetProperty(ref _value.Outline, value, OutlineProperty); }
        }

        public ConstructionAnimationState AnimationState
        {
            get { return _value.AnimationState; }
            set { SetProperty(ref _value.AnimationState, value, AnimationStateProperty); }
        }

        public WarAnimationState WarState
        {
            get { return _value.WarState; }
            set { SetProperty(ref _value.WarState, value, WarStateProperty); }
        }

        public bool ShowHeroCapturingAnimation
        {
            get { return _value.ShowHeroCapturingAnimation; }
            set { SetProperty(ref _value.ShowHeroCapturingAnimation, value, ShowHeroCapturingAnimationProperty); }
        }

        public CityBuildingNotificationContentModel Notification
        {
            get { return _value.Notification; }
            set { SetProperty(ref _value.Notification, value, NotificationProperty); }
        }

        public SelectionMode Mode
        {
            get { return _value.Mode; }
            set { SetProperty(ref _value.Mode, value, ModeProperty); }
        }

        /// <summary>
        /// Uses the layout order from PlaceOrderTable when the id is listed and otherwise falls
        /// back to the id itself. For example, place 3 gives 1, place 1 gives 8, and place 30 gives
        /// 30. It is computed on each read and is never announced as changed.
        /// </summary>
        public int Order
        {
            get
            {
                int order;
                if (PlaceOrderTable.TryGetValue(PlaceId, out order))
                {
                    return order;
                }
                else
                {
                    return PlaceId;
                }
            }
        }

        public CityPlace.PostWarEffectSize? PostWarEffectSize { get { return CityPlace.GetPostWarEffectSize(); } }
        #endregion

        #region model
        /// <summary>
        /// Merges outline and job change events, runs them on the captured context and turns each
        /// one into a ChangedArg. Publish makes the Select run once per change for all subscribers.
        /// Without it, each subscriber would build its own ChangedArg, and after the first one
        /// updated Outline, later ones would see old and new as equal.
        /// </summary>
        private IObservable<ChangedArg> Changed
        {
            get
            {
                if (_changed == null)
                {
                    // The casts to object only let the two differently typed streams be merged;
                    // the payloads themselves are not used.
                    var published =
                        Observable.Merge(
                            CityPlace.BuildingOutline.Changed.Select(x => (object)x),
                            CityPlace.RelatedJob.Changed.Select(x => (object)x))
                        .ObserveOn(SynchronizationContext.Current)
                        .ThrottleOnSameFrame()
                        .Select(_ =>
                        {
                            var newItem = CityPlace.BuildingOutline.Item;
                            // Outline still holds the previously shown outline at this point,
                            // because it is only updated by the subscriber below.
                            var oldItem = Outline;
                            return new ChangedArg(oldItem, newItem, CityPlace.IsUpgrading, CityPlace.IsDeleting);
                        })
                        .Publish();

                    // This subscriber keeps Outline equal to the latest outline, so the next
                    // change is compared against it.
                    Disposables.Add(published.Subscribe(x => Outline = x.NewItem));
                    _changed = published;
                    // Connect comes after the Outline subscriber is added so that this subscriber
                    // receives the first event. Disposing the connection on detach stops the whole
                    // pipeline.
                    Disposables.Add(published.Connect());
                }

                return _changed;
            }
        }

        // _statemachine というメンバ変数で状態管理するとOffline 時にGC 対象にならない
        // RunAsync 内でローカル変数として処理させることで、処理が Task である限り保持されるので
        // そのスコープから処理が抜けた時点で GC 対象となる
        // ※ただし、キャンセルしたタスクに関してはそのままオブジェクトが残り続けてしまう...
        private Task RunBuildingAnimationAsync(CancellationToken ct)
        {
            // Each state is rebuilt from a fresh Transition every time it is entered, because the
            // factory lambdas create new transitions on each call.
            var stateMachine = new StateMachine();
            stateMachine.Add((int)BuildingState.Undefined, (ct0) => RunBuildingState(UndefinedTransition(), ct0));
            stateMachine.Add((int)BuildingState.None, (ct0) => RunBuildingState(NoneTransition(), ct0));
            stateMachine.Add((int)BuildingState.IsUpgrading, (ct0) => RunBuildingState(IsUpgradingTransition(), ct0));
            stateMachine.Add((int)BuildingState.IsDeleting, (ct0) => RunBuildingState(IsDeletingTransition(), ct0));

            return stateMachine.RunAsync(ct, (int)BuildingState.Undefined, -1, null);
        }

        // アニメーションのための状態遷移処理を書く
        // block〜 から次の状態に遷移する
        // ParallelPipeline を使うと、先に complete した方に遷移するので
        // アニメーション途中でもCancel された場合には、Cancel のアニメーションに遷移してしまう
        // アニメーション状態を保持していないと、よりアニメーション処理が難しくなるからそれは避けたい

        private Task<TransitionKey> RunBuildingState(Transition transition, CancellationToken ct)
        {
            // Waits until one of the transition's wait tasks completes and yields the key of the
            // next state.
            return transition.WaitAsync(ct);
        }

        /// <summary>
        /// Completes at once and chooses the starting state from the place's current flags. An
        /// in-progress job is shown as already Active, while a settled building is shown as Idle.
        /// </summary>
        private Transition UndefinedTransition()
        {
            var transition = new Transition();
            transition.Add(
                Transition.Item(
                    c =>
                    {
                        return Task.CompletedTask;
                    },
                    () =>
                    {
                        // Seeds Outline directly, because no ChangedArg has run yet to set it.
                        Outline = CityPlace.BuildingOutline.Item;
                        if (CityPlace.IsUpgrading)
                        {
                            UpdateImage(Outline, ConstructionAnimationTrigger.Active, updateLayout: true);
                            return (int)BuildingState.IsUpgrading;
                        }
                        else if (CityPlace.IsDeleting)
                        {
                            UpdateImage(Outline, ConstructionAnimationTrigger.Active, updateLayout: true, isDeleting: true);
                            return (int)BuildingState.IsDeleting;
                        }
                        else
                        {
                            UpdateImage(Outline, ConstructionAnimationTrigger.Idle);
                            return (int)BuildingState.None;
                        }
                    }
                    ));
            return transition;
        }

        /// <summary>
        /// Idle state. An upgrade or a deletion starting moves to the matching state with a Start
        /// trigger, while a move redraws the building and stays in None.
        /// </summary>
        private Transition NoneTransition()
        {
            var transition = new Transition();
            transition.Add(
                Transition.Item(
                    c =>
                    {
                        return Changed
                            .Where(arg => arg.IsUpgrading)
                            .ToFirstTask(c)
                            .OnSuccess(x => UpdateImage(x.NewItem, ConstructionAnimationTrigger.Start, updateLayout: true));
                    },
                    () => (int)BuildingState.IsUpgrading
                    ));
            transition.Add(
                Transition.Item(
                    c =>
                    {
                        return Changed
                            .Where(arg => arg.IsDeleting)
                            .ToFirstTask(c)
                            .OnSuccess(x => UpdateImage(x.NewItem, ConstructionAnimationTrigger.Start, updateLayout: true, isDeleting: true));
                    },
                    () => (int)BuildingState.IsDeleting
                    ));
            transition.Add(
                Transition.Item(
                    c =>
                    {
                        return Changed
                            .Where(arg => arg.IsMoved)
                            .ToFirstTask(c)
                            .OnSuccess(x =>
                            {
                                // A move keeps the Idle trigger but passes isMoved, which forces
                                // the view to re-read the animation and capture flags.
                                UpdateImage(x.NewItem, ConstructionAnimationTrigger.Idle, updateLayout: true, isMoved: true);
                            });
                    },
                    () => (int)BuildingState.None
                    ));
            return transition;
        }

        /// <summary>
        /// An upgrade in progress ends with either a cancel or a grade increase, and both paths
        /// return to None.
        /// </summary>
        private Transition IsUpgradingTransition()
        {
            var transition = new Transition();
            transition.Add(
                Transition.Item(
                    c =>
                    {
                        return Changed
                            .Where(arg => arg.IsCanceled)
                            .ToFirstTask(c)
                            .OnSuccess(x =>
                            {
                                // A cancel that leaves no building is shown as Deleted rather than
                                // Cancel.
                                var trigger = x.NewItem == null ? ConstructionAnimationTrigger.Deleted : ConstructionAnimationTrigger.Cancel;
                                UpdateImage(x.NewItem, trigger);
                            });
                    },
                    () => (int)BuildingState.None
                    ));
            transition.Add(
                Transition.Item(
                    c =>
                    {
                        return Changed
                            .Where(arg => arg.IsUpgraded)
                            .ToFirstTask(c)
                            .OnSuccess(x => UpdateImage(x.NewItem, ConstructionAnimationTrigger.Created));
                    },
                    () => (int)BuildingState.None
                    ));
            return transition;
        }

        /// <summary>
        /// A deletion in progress returns to None either on a cancel or once the outline becomes
        /// null.
        /// </summary>
        private Transition IsDeletingTransition()
        {
            var transition = new Transition();
            transition.Add(
                Transition.Item(
                    c =>
                    {
                        return Changed
                            .Where(arg => arg.IsCanceled)
                            .ToFirstTask(c)
                            .OnSuccess(x =>
                            {
                                UpdateImage(x.NewItem, ConstructionAnimationTrigger.Cancel);
                            });
                    },
                    () => (int)BuildingState.None
                    ));
            transition.Add(
                Transition.Item(
                    c =>
                    {
                        return Changed
                            .Where(arg => arg.IsDeleted)
                            .ToFirstTask(c)
                            .OnSuccess(x => UpdateImage(x.NewItem, ConstructionAnimationTrigger.Deleted));
                    },
                    () => (int)BuildingState.None
                    ));
            return transition;
        }

        /// <summary>
        /// Rewrites every building-derived property from one outline and then publishes a new
        /// AnimationState with the given trigger. A null outline shows an empty slot with no grade
        /// and no notification, and its layout stays Low.
        /// </summary>
        private void UpdateImage(BuildingOutline newOutline, ConstructionAnimationTrigger newState, bool updateLayout = false, bool isDeleting = false, bool isMoved = false)
        {
            var layoutType = ConstructionLayoutType.Low;
            if (newOutline == null)
            {
                // The empty-slot name depends on the inside flag: "000" plus "01" gives "00001"
                // for inside places, and plus "02" gives "00002" for the others.
                AssetName = "000" + (CityPlace.CityPlaceMaster.IsInside ?? false ? "01" : "02");
                Grade = null;
                Notification = null;
            }
            else
            {
                // Zero-padded name: MasterId 12 with ImageId 3 gives "01203".
                AssetName = string.Format("{0:D3}{1:D2}", newOutline.MasterId, newOutline.ImageId);
                Grade = newOutline.Grade;
                switch (newOutline.BuildingMaster.Discriminator)
                {
                    case BuildingMasterType.Stronghold:
                        layoutType = ConstructionLayoutType.Stronghold;
                        break;
                    case BuildingMasterType.Academy:
                        layoutType = ConstructionLayoutType.Academy;
                        break;
                    case BuildingMasterType.Wall:
                        layoutType = ConstructionLayoutType.Wall;
                        break;
                    case BuildingMasterType.Expedition:
                        layoutType = ConstructionLayoutType.FlyingShipLow;
                        break;
                    default:
                        layoutType = ConstructionLayoutType.Low;
                        break;
                }
                int heightId;
                // This override replaces whatever the discriminator chose, including Stronghold,
                // Academy or Wall, whenever the MasterId is listed and the ImageId has reached its
                // threshold.
                if (_highBuildingTable.TryGetValue(newOutline.MasterId, out heightId) && newOutline.ImageId >= heightId)
                {
                    if (newOutline.BuildingMaster.Discriminator == BuildingMasterType.Expedition)
                    {
                        layoutType = ConstructionLayoutType.FlyingShipHigh;
                    }
                    else
                    {
                        layoutType = ConstructionLayoutType.High;
                    }
                }
                // A notification model is created only when the outline enables the popup state;
                // otherwise any earlier one is cleared.
                Notification = newOutline.IsBuildingPopupStateEnabled ? new CityBuildingNotificationContentModel(newOutline) : null;
            }
            // The view model is rebuilt after the other properties are set, so a listener reacting
            // to the animation sees the new asset, grade and layout.
            AnimationState = new ConstructionAnimationState(newState, isDeleting: isDeleting, layoutType: layoutType);

            // After a move, both notifications are raised explicitly, so listeners re-read these
            // values whether or not the setters above raised them.
            if (isMoved)
            {
                OnPropertyChanged(AnimationStateProperty);
                OnPropertyChanged(ShowHeroCapturingAnimationProperty);
            }
        }
        #endregion

        /// <summary>
        /// Holds the backing fields for all notifying properties in one place.
        /// </summary>
        struct NotifyRecord
        {
            public string AssetName;
            public int? Grade;
            public BuildingOutline Outline;
            public ConstructionAnimationState AnimationState;
            public WarAnimationState WarState;
            public bool ShowHeroCapturingAnimation;
            public CityBuildingNotificationContentModel Notification;
            public SelectionMode Mode;
        }

        /// <summary>
        /// This is a mutable struct field, so the property setters update it in place through ref
        /// rather than through a copy.
        /// </summary>
        private NotifyRecord _value;
    }
}
