/*
 * Drives the crystal castle page: the castle's name, the dominating alliance, the domination
 * status, a countdown with an optional progress fraction, and whether the player may send
 * reinforcements. InitializeIterator must run first. It loads the castle detail if the shared
 * group model lacks it, derives every page value from that detail, then creates an updater whose
 * Changed stream re-derives the values for each new detail. After attachment, group event changes
 * refresh the status, and a one-second interval refreshes the countdown. DisposeAsync releases the
 * updater when one was created.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.ComponentModel;
using Belsavio.DataModels;
using Belsavio.Models;
using SystemAsync;
using UniRx;

namespace Belsavio.Pages.CrystalCastle
{
    public class CrystalCastlePageModel : DisposeOnDetachingBindableBase, SystemAsync.IAsyncDisposable, IBackgroundName
    {
        private NotifyRecord _value;

        /// <summary>
        /// A Colosseum world gets its own background variant; any other world type uses the regular
        /// crystal castle background.
        /// </summary>
        string IBackgroundName.BackgroundName =>
            GroupModel.World.WorldType == WorldType.Colosseum
            ? ResourceModel.AssetManagerExtensions.CustomBackgroundNames.CrystalCastlePageColosseum.ToString()
            : ResourceModel.AssetManagerExtensions.CustomBackgroundNames.CrystalCastlePage.ToString();

        /// ------------------------------------------------------------
        public CrystalCastlePageModel(CrystalCastleGroupModel groupModel)
        {
            GroupModel = groupModel;
            // Field is captured once from the group model and serves both the detail fetch and the
            // creation of the updater.
            Field = groupModel.FieldModel;
        }

        #region Notify


        static private readonly PropertyChangedEventArgs CrystalCastleNameProperty =
            new PropertyChangedEventArgs(nameof(CrystalCastleName));

        public string CrystalCastleName
        {
            get
            {
                return _value.CrystalCastleName;
            }
            set
            {
                SetProperty(ref _value.CrystalCastleName, value, CrystalCastleNameProperty);
            }
        }



        static private readonly PropertyChangedEventArgs
            CanSendReinforcementToCrystalCastleProperty =
                new PropertyChangedEventArgs(nameof(CanSendReinforcementToCrystalCastle));

        public bool CanSendReinforcementToCrystalCastle
        {
            get
            {
                return _value.CanSendReinforcementToCrystalCastle;
            }
            set
            {
                SetProperty(ref _value.CanSendReinforcementToCrystalCastle, value, CanSendReinforcementToCrystalCastleProperty);
            }
        }



        static private readonly PropertyChangedEventArgs RemainderTimeProperty =
            new PropertyChangedEventArgs(nameof(RemainderTime));

        public TimeSpan? RemainderTime
        {
            get
            {
                return _value.RemainderTime;
            }
            set
            {
                SetProperty(ref _value.RemainderTime, value, RemainderTimeProperty);
            }
        }



        static private readonly PropertyChangedEventArgs ProgressProperty =
            new PropertyChangedEventArgs(nameof(Progress));

        public float? Progress
        {
            get
            {
                return _value.Progress;
            }
            set
            {
                SetProperty(ref _value.Progress, value, ProgressProperty);
            }
        }



        static private readonly PropertyChangedEventArgs DominationAllianceProperty =
            new PropertyChangedEventArgs(nameof(DominationAlliance));

        public AllianceOutline DominationAlliance
        {
            get
            {
                return _value.DominationAlliance;
            }
            set
            {
                SetProperty(ref _value.DominationAlliance, value, DominationAllianceProperty);
            }
        }



        static private readonly PropertyChangedEventArgs DominatingStatusProperty =
            new PropertyChangedEventArgs(nameof(DominatingStatus));

        public DominatingStatus? DominatingStatus
        {
            get
            {
                return _value.DominatingStatus;
            }
            set
            {
                SetProperty(ref _value.DominatingStatus, value, DominatingStatusProperty);
            }
        }



        static private readonly PropertyChangedEventArgs WishSelectingProgressTimerProperty =
            new PropertyChangedEventArgs(nameof(WishSelectingProgressTimer));

        public ProgressTimer WishSelectingProgressTimer
        {
            get
            {
                return _value.WishSelectingProgressTimer;
            }
            set
            {
                SetProperty(ref _value.WishSelectingProgressTimer, value, WishSelectingProgressTimerProperty);
            }
        }


        #endregion


        private CrystalCastleGroupModel GroupModel { get; set; }

        private FieldModel Field { get; set; }

        /// <summary>
        /// Snapshot of the latest detail; UpdateEventStatus and UpdateProgress dereference it, so
        /// they rely on UpdateCrystalCastle having set it.
        /// </summary>
        private CrystalCastleActual Actual { get; set; }

        private WelneLio.Inventories.INotifyItemChangedItem<User> Player =>
            GroupModel.AllianceModel.Player;

        private FieldCrystalCastleUpdater Updater { get; set; }

        private WelneLio.Inventories.INotifyItemChangedInventory<WarEvent> WarEvents =>
            GroupModel.EventModel.WarEvents;

        /// <summary>
        /// Stored on the group model instead of here, so a detail fetched once stays on that group
        /// model and a later initialization skips the fetch.
        /// </summary>
        private FieldDetailCrystalCastle Detail
        {
            get { return GroupModel.CrystalCastle; }
            set { GroupModel.CrystalCastle = value; }
        }

        internal IEnumerator InitializeIterator(CancellationToken ct)
        {
            // The world id is read before the first yield and later passed to the creation of the
            // updater.
            var worldId = GroupModel.World.Id;

            if (Detail == null)
            {
                var crystalCastleTask = Field.GetFieldDetailCrystalCastleAsync(GroupModel.World, ct);
                // Yielding the task suspends the iterator until the fetch is done; the failure
                // check runs before Result is read.
                yield return crystalCastleTask;
                crystalCastleTask.ThrowIfException();

                Detail = crystalCastleTask.Result;
            }

            // Page values are derived before the updater exists, so the page shows data while the
            // updater is still being created.
            UpdateCrystalCastle(Detail);

            var createUpdaterTask = Field.CreateFieldCrystalCastleUpdaterAsync(Detail, worldId, ct);
            yield return createUpdaterTask;
            createUpdaterTask.ThrowIfException();

            Updater = createUpdaterTask.Result;
            // Each detail the updater pushes re-derives every page value; the subscription ends
            // with the model's Disposables.
            Updater.Changed.Subscribe(x => UpdateCrystalCastle(x)).AddTo(Disposables);
        }

        protected override void OnFirstAttaching()
        {
            GroupModel.EventChanged.Subscribe(_ => UpdateEventStatus()).AddTo(Disposables);

            // Recomputes the countdown every second, so RemainderTime and Progress move without a
            // new detail arriving.
            AddIntervalUpdate(UpdateProgress, TimeSpan.FromSeconds(1.0));
        }

        private void UpdateCrystalCastle(FieldDetailCrystalCastle detail)
        {
            // Actual must be assigned first, because UpdateProgress and UpdateEventStatus read it.
            Actual = detail.GetCrystalCastleActual();

            UpdateProgress();
            UpdateEventStatus();
            DominationAlliance = Actual.DominationAlliance;
            CrystalCastleName = GroupModel.World.GetCrystalCastleName();

            // True only when a dominating alliance exists, the player belongs to an alliance and
            // the ids match. For example, player alliance 12 with dominating alliance 12 gives
            // true; no alliance, or a dominating alliance of 15, gives false.
            CanSendReinforcementToCrystalCastle = DominationAlliance != null && Player.Item.HasAlliance &&
                                                  Player.Item.Alliance.Id == DominationAlliance.Id;
        }

        private void UpdateEventStatus()
        {
            DominatingStatus = Actual.DominatingStatus;
            UpdateProgress();
        }

        /// <summary>
        /// When the snapshot yields a progress timer, its remaining time and progress are shown.
        /// Otherwise the countdown switches to the time until the next domination event, Progress
        /// becomes null, and the wish-selecting timer is looked up; in the timer branch
        /// WishSelectingProgressTimer keeps its previous value.
        /// </summary>
        private void UpdateProgress()
        {
            var progressTimer = Actual.ToProgressTimer();
            if (progressTimer != null)
            {
                RemainderTime = progressTimer.RemainderTime;
                Progress = progressTimer.Progress;
            }
            else
            {
                RemainderTime = Actual.NextDominationEventRemainderTime;
                Progress = null;

                WishSelectingProgressTimer = GetWishSelectingProgressTimer(WarEvents.Items);
            }
        }

        private ProgressTimer GetWishSelectingProgressTimer(IEnumerable<WarEvent> warEvents)
        {
            // Takes the first war event of type CrystalCastleWishSelecting; when there is none, no
            // timer is returned.
            var wishSelectingEvent = warEvents.Where(x => x.Discriminator == WarEventType.CrystalCastleWishSelecting)
                .FirstOrDefault();

            return wishSelectingEvent != null ? wishSelectingEvent.ToProgressTimer() : null;
        }

        public Task DisposeAsync()
        {
            // If initialization stopped before the updater was created there is nothing to
            // release, so a completed task is returned.
            return Updater != null ? Updater.DisposeAsync() : Task.CompletedTask;
        }


        private struct NotifyRecord
        {
            public string CrystalCastleName;
            public bool CanSendReinforcementToCrystalCastle;
            public TimeSpan? RemainderTime;
            public float? Progress;
            public AllianceOutline DominationAlliance;
            public DominatingStatus? DominatingStatus;
            public ProgressTimer WishSelectingProgressTimer;
        }
    }
}
