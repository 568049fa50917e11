/*
 * Backs the crystal castle wish page: the list of wish entries and what the player may do with
 * them. LoadAsync fetches the world ability masters. SetModelData then stores them, builds one
 * entry per master and works out the permission from the currently open war event types. Later war
 * event or world ability changes rerun SetModelData with the stored masters. Once a
 * DecideWishAsync request succeeds, the stored masters narrow to the decided one, so from then on
 * the page shows only that wish.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using GeneratedCommon.Rts;
using GeneratedCommon.Tasks;
using WelneLio.ComponentModel;
using SystemAsync;
using Belsavio.DataModels;
using Belsavio.Models;
using UniRx;

namespace Belsavio.Pages.CrystalCastle
{
    public class CrystalCastleWishPageModel : DisposeOnDetachingBindableBase, IBackgroundName
    {
        private NotifyRecord _value;

        /// <summary>
        /// A Colosseum world gets its own wish background variant; every other world type uses the
        /// regular one.
        /// </summary>
        string IBackgroundName.BackgroundName =>
            GroupModel.World.WorldType == WorldType.Colosseum
            ? ResourceModel.AssetManagerExtensions.CustomBackgroundNames.CrystalCastleWishPageColosseum.ToString()
            : ResourceModel.AssetManagerExtensions.CustomBackgroundNames.CrystalCastleWishPage.ToString();

        public CrystalCastleWishPageModel(CrystalCastleGroupModel groupModel)
        {
            GroupModel = groupModel;
        }

        #region Notify


        static private readonly PropertyChangedEventArgs WishesProperty =
            new PropertyChangedEventArgs(nameof(Wishes));

        public IEnumerable<CrystalCastleWishContentModel> Wishes
        {
            get
            {
                return _value.Wishes;
            }
            set
            {
                SetProperty(ref _value.Wishes, value, WishesProperty);
            }
        }



        static private readonly PropertyChangedEventArgs PermissionProperty =
            new PropertyChangedEventArgs(nameof(Permission));

        public CrystalCastleWishPermission? Permission
        {
            get
            {
                return _value.Permission;
            }
            set
            {
                SetProperty(ref _value.Permission, value, PermissionProperty);
            }
        }


        #endregion


        private CrystalCastleGroupModel GroupModel { get; set; }

        private AllianceModel AllianceModel => GroupModel.AllianceModel;

        private EventModel EventModel => GroupModel.EventModel;

        private WelneLio.Inventories.INotifyItemChangedInventory<WarEvent> WarEvents => EventModel.WarEvents;

        private WelneLio.Inventories.INotifyItemChangedItem<WorldAbility> WorldAbility => EventModel.WorldAbility;

        public World PresentWorld => GroupModel.World;

        /// ------------------------------------------------------------
        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();

            // WarEvents and WorldAbility changes rebuild the page from WorldAbilityMasters. One that
            // fires before LoadAsync has stored the masters is skipped; LoadAsync builds the page.
            WarEvents.Changed.Subscribe(_ =>
            {
                OnWarEventUpdated();
            }).AddTo(Disposables);

            WorldAbility.Changed.Subscribe(_ =>
            {
                OnWorldAbilityUpdated();
            }).AddTo(Disposables);
        }

        public Task LoadAsync()
        {
            return GroupModel.GetWorldAbilityMastersAsync().OnSuccess(masters =>
            {
                // Runs only on success; a failed fetch leaves WorldAbilityMasters null, so the
                // change handlers keep returning early.
                SetModelData(masters);
            });
        }

        private IEnumerable<WorldAbilityMaster> WorldAbilityMasters { get; set; }

        /// ------------------------------------------------------------
        private void OnWarEventUpdated()
        {
            if (WorldAbilityMasters == null) return;
            SetModelData(WorldAbilityMasters);
        }

        private void OnWorldAbilityUpdated()
        {
            if (WorldAbilityMasters == null) return;
            SetModelData(WorldAbilityMasters);
        }

        private void SetModelData(IEnumerable<WorldAbilityMaster> masters)
        {
            // Materialized once, so the stored masters, the entries and the count checks in
            // GetPermission all see the same items without enumerating the source again.
            var array = masters.ToArray();
            WorldAbilityMasters = array;
            // A fresh set of entry models is built on every call; nothing is reused from the
            // previous Wishes.
            Wishes = array.Select(x => new CrystalCastleWishContentModel(x)).ToArray();
            Permission = GetPermission(EventModel.GetOpeningWarEventTypes(), array);
        }

        private bool IsDominationAllianceLeader =>
            AllianceModel.GetPlayer().IsDominationAllianceLeader;

        /// <summary>
        /// Lower numbers are checked first: selecting and unlisted types get 0, WishDecided gets 1,
        /// and WishExpired and AbilityAcquired get 2.
        /// </summary>
        private int GetWarEventTypePriority(WarEventType warEventType)
        {
            switch (warEventType)
            {
                case WarEventType.WishDecided:
                    return 1;

                case WarEventType.WishExpired:
                case WarEventType.AbilityAcquired:
                    return 2;

                case WarEventType.None:
                case WarEventType.CrystalCastleWishSelecting:
                default:
                    return 0;
            }
        }

        private CrystalCastleWishPermission GetPermission(WarEventType[] warEventTypes, IEnumerable<WorldAbilityMaster> masters)
        {
            // OrderBy is stable and ascending. For example, open types [WishExpired,
            // CrystalCastleWishSelecting] are checked with Selecting first, so the result is
            // Decision or Showing rather than None. Types that reach default, such as None, pass
            // on to the next type.
            foreach (var warType in warEventTypes.OrderBy(e => GetWarEventTypePriority(e)))
            {
                switch (warType)
                {
                    case WarEventType.WishExpired:
                    case WarEventType.AbilityAcquired:
                        return CrystalCastleWishPermission.None;

                    case WarEventType.WishDecided:
                        return CrystalCastleWishPermission.Showing;

                    case WarEventType.CrystalCastleWishSelecting:
                        // Decision needs both the leader flag and more than one master; with a
                        // single master, for example after DecideWishAsync, the leader gets only
                        // Showing.
                        if (IsDominationAllianceLeader && masters.Count() > 1)
                        {
                            return CrystalCastleWishPermission.Decision;
                        }
                        return CrystalCastleWishPermission.Showing;

                    default:
                        break;
                }
            }
            // No open type settled the permission: any master gives Showing, and an empty list
            // gives None.
            return masters.Count() > 0 ? CrystalCastleWishPermission.Showing : CrystalCastleWishPermission.None;
        }

        public Task DecideWishAsync(WorldAbilityMaster master)
        {
            // On success the page is rebuilt from the decided master alone. This also replaces
            // WorldAbilityMasters, so later change events rebuild from that single master.
            return GroupModel.AllianceModel.DecideWishAsync(master)
                .OnSuccess(() => { SetModelData(master.Singleton()); });
        }


        private struct NotifyRecord
        {
            public IEnumerable<CrystalCastleWishContentModel> Wishes;
            public CrystalCastleWishPermission? Permission;
        }
    }
}
