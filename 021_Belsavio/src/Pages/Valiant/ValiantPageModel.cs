/*
 * Keeps the bindable state of the current hero's page and rebuilds all of it in Invalidate from
 * one hero. The constructor runs Invalidate for the group's current hero, then subscribes so every
 * change of that item runs it again. A change of the equipment suites rebuilds only the suites,
 * and a badge change updates only the unread flag. All subscriptions go to Disposables. After the
 * first attach the status is rebuilt each second. GetCurrentValiantStoryOutlines is a separate
 * fetch that sets the current hero's own unread flag.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Inventories;

namespace Belsavio.Pages.Valiant
{
    /// <summary>
    /// Page model for the player's own hero: status bars, equipment, equipment suites and the
    /// badges of the footer, rebuilt whenever the hero changes.
    /// </summary>
    public class ValiantPageModel : DisposeOnDetachingBindableBase
    {
        /// <summary>
        /// Life and energy of the hero, read from the repository on each access.
        /// </summary>
        public class ValiantRecoverableStatusModel
        {
            /// <summary>
            /// Takes its values when built, so the page builds a new instance every second to keep
            /// the countdowns current.
            /// </summary>
            public ValiantRecoverableStatusModel(Belsavio.DataModels.Valiant valiant)
            {
                Life = valiant.Life;
                Energy = valiant.Energy;
                // The cast needs a ValiantHero; any other Valiant type throws InvalidCastException
                // here.
                IsDead = ((ValiantHero)valiant).StatusType == HeroStatusType.Dead;
            }

            public RecoverableGainedValue Life { get; private set; }

            public RecoverableGainedValue Energy { get; private set; }

            public bool IsDead { get; private set; }
        }

        #region Notify props

        Belsavio.DataModels.Valiant _Valiant;
        public Belsavio.DataModels.Valiant Valiant
        {
            get { return _Valiant; }
            set { SetProperty(ref _Valiant, value); }
        }

        ValiantRecoverableStatusModel _RecoverableStatus;
        public ValiantRecoverableStatusModel RecoverableStatus
        {
            get { return _RecoverableStatus; }
            set { SetProperty(ref _RecoverableStatus, value); }
        }

        ValiantEquipmentContentModel[] _EquipmentContents;
        public ValiantEquipmentContentModel[] EquipmentContents
        {
            get { return _EquipmentContents; }
            set { SetProperty(ref _EquipmentContents, value); }
        }

        bool _CanUseSkillPoint;
        public bool CanUseSkillPoint
        {
            get { return _CanUseSkillPoint; }
            set { SetProperty(ref _CanUseSkillPoint, value); }
        }

        ValiantHeaderContentModel _ValiantHeaderContentModel;
        public ValiantHeaderContentModel ValiantHeaderContentModel
        {
            get { return _ValiantHeaderContentModel; }
            set { SetProperty(ref _ValiantHeaderContentModel, value); }
        }

        bool _HasUnreadFriendshipPointStory;
        public bool HasUnreadFriendshipPointStory
        {
            get { return _HasUnreadFriendshipPointStory; }
            set { SetProperty(ref _HasUnreadFriendshipPointStory, value); }
        }

        bool _HasUnreadCurrentValiantFriendshipPointStory;
        public bool HasUnreadCurrentValiantFriendshipPointStory
        {
            get { return _HasUnreadCurrentValiantFriendshipPointStory; }
            set { SetProperty(ref _HasUnreadCurrentValiantFriendshipPointStory, value); }
        }

        bool _HasVisibleSkin;
        public bool HasVisibleSkin
        {
            get { return _HasVisibleSkin; }
            set { SetProperty(ref _HasVisibleSkin, value); }
        }

        /// <summary>
        /// The collection is replaced whole on each rebuild, so views see a property change rather
        /// than item-level collection events.
        /// </summary>
        ObservableCollection<EquipmentSuite> _EquipmentSuites;
        public ObservableCollection<EquipmentSuite> EquipmentSuites
        {
            get { return _EquipmentSuites; }
            set { SetProperty(ref _EquipmentSuites, value); }
        }

        #endregion

        public ValiantGroupModel GroupModel { get; private set; }

        public IObservable<Belsavio.DataModels.Valiant> LevelChanged => GroupModel.LevelChanged;

        public bool CanShowValiantLevelupConfirmDialog => GroupModel.CanShowValiantLevelupConfirmDialog;

        public ValiantPageModel(ValiantGroupModel groupModel)
        {
            GroupModel = groupModel;

            // Invalidate runs before any subscription, so every property holds a value from the
            // start, even if the first item change comes later.
            Invalidate(GroupModel.CurrentValiant.Item);
            Disposables.Add(GroupModel.CurrentValiant.SubscribeItemChanged(Invalidate));
            Disposables.Add(GroupModel.EquipmentSuites.Changed.Subscribe(_ => InvalidateEquipmentSuites()));
            // Only HasUnreadFriendshipPointStory follows badge changes;
            // HasUnreadCurrentValiantFriendshipPointStory is set only by
            // GetCurrentValiantStoryOutlines.
            Disposables.Add(GroupModel.BadgeModel.BadgeChanged.Subscribe(_ => HasUnreadFriendshipPointStory = GroupModel.HasUnreadFriendshipPointStory));
        }

        /// <summary>
        /// Registers the one-second timer on the first attach only. Its lambda reads Valiant at
        /// each tick, so after a hero change the timer follows the new hero.
        /// </summary>
        protected override void OnFirstAttaching()
        {
            // The recovery times count down, so the status is read again every second.
            AddIntervalUpdate(() => RecoverableStatus = new ValiantRecoverableStatusModel(Valiant), TimeSpan.FromSeconds(1));
        }

        void Invalidate(Belsavio.DataModels.Valiant valiant)
        {
            Valiant = valiant;
            RecoverableStatus = new ValiantRecoverableStatusModel(valiant);
            // One content model per slot, in the order GetSlots returns them.
            EquipmentContents = valiant.GetSlots().Select(x => new ValiantEquipmentContentModel(x)).ToArray();
            CanUseSkillPoint = valiant.CanUseSkillPoint();
            ValiantHeaderContentModel = new ValiantHeaderContentModel(valiant);
            HasUnreadFriendshipPointStory = GroupModel.HasUnreadFriendshipPointStory;
            // True when the hero's template has at least one visible skin template.
            HasVisibleSkin = valiant.GetVisibleSkinTemplates(valiant.Info.TemplateId).Any();
            InvalidateEquipmentSuites();
        }

        void InvalidateEquipmentSuites()
        {
            // Copies the group's current items into a new collection, so later changes to the
            // group's list reach the page only through the Changed subscription.
            EquipmentSuites = new ObservableCollection<EquipmentSuite>(GroupModel.EquipmentSuites.Items);
        }

        /// <summary>
        /// Marks the current hero's story button when one of its stories is released but unread.
        /// </summary>
        public Task GetCurrentValiantStoryOutlines()
        {
            // Reads the hero at call time. The flag is set only when the task succeeds, so a
            // failure leaves the previous value.
            var info = Valiant.Info;
            return GroupModel.ValiantModel.GetFriendshipPointStoryOutlines(info.TemplateId, info.SkinTemplateId, true)
                .OnSuccess(outlines => HasUnreadCurrentValiantFriendshipPointStory = outlines.Any(x => x.Status == ValiantFriendshipPointStoryStatus.Unread));
        }
    }
}
