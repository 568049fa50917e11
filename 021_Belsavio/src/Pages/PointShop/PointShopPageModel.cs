/*
 * Page-level view model for the point shop. It mirrors the group model's item list into local
 * content models, shows only the current category through a filtered view, and tracks three medal
 * balances and the banner list as bindable properties. The item mirror and the medal subscriptions
 * start on first attach and are kept in Disposables. InitializeAsync loads the shop through the
 * group model and then builds the banners, and purchases are passed unchanged to the point shop
 * model.
 */
namespace Belsavio.Pages.PointShop
{
    using System;
    using Belsavio.Pages.Announcement;
    using Belsavio.DataModels;
    using WelneLio.ComponentModel.Inventories;
    using System.Collections;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using GeneratedCommon.Tasks;
    using WelneLio.ComponentModel;
    using WelneLio.Inventories;

    public class PointShopPageModel : DisposeOnDetachingBindableBase
    {
        private static readonly PropertyChangedEventArgs CommonMedalQuantityProperty = new PropertyChangedEventArgs(nameof(CommonMedalQuantity));
        private static readonly PropertyChangedEventArgs RareMedalQuantityProperty = new PropertyChangedEventArgs(nameof(RareMedalQuantity));
        private static readonly PropertyChangedEventArgs SuperRareMedalQuantityProperty = new PropertyChangedEventArgs(nameof(SuperRareMedalQuantity));
        private static readonly PropertyChangedEventArgs BannerContentModelsProperty = new PropertyChangedEventArgs(nameof(BannerContentModels));

        private NotifyRecord _value;
        
        /// <summary>
        /// The initial predicate accepts every item; CurrentCategory replaces it only when
        /// SetProperty reports a new value.
        /// </summary>
        public PointShopPageModel(PointShopGroupModel groupModel)
        {
            GroupModel = groupModel;
            _items = new ObservableCollection<PointShopItemContentModel>();
            _filteredItems = new FilteredObservableCollection<PointShopItemContentModel>(_items, _ => true);
            CurrentCategory = PointShopCategoryType.Limited;
        }

        public ParameterIndexedValue CommonMedalQuantity { get => _value.CommonMedalQuantity; set => SetProperty(ref _value.CommonMedalQuantity, value, CommonMedalQuantityProperty); }
        public ParameterIndexedValue RareMedalQuantity { get => _value.RareMedalQuantity; set => SetProperty(ref _value.RareMedalQuantity, value, RareMedalQuantityProperty); }
        public ParameterIndexedValue SuperRareMedalQuantity { get => _value.SuperRareMedalQuantity; set => SetProperty(ref _value.SuperRareMedalQuantity, value, SuperRareMedalQuantityProperty); }
        public AnnouncementBannerContentModel[] BannerContentModels { get => _value.BannerContentModels; set => SetProperty(ref _value.BannerContentModels, value, BannerContentModelsProperty); }

        private PointShopGroupModel GroupModel { get; set; }

        private ObservableCollection<PointShopItemContentModel> _items { get; set; }
        private readonly WelneLio.ComponentModel.Inventories.FilteredObservableCollection<PointShopItemContentModel> _filteredItems;
        /// <summary>
        /// Items is the filtered view, not the full list, and ItemChanged follows the same filtered
        /// collection.
        /// </summary>
        public IList Items { get => _filteredItems; }

        public IObservable<NotifyCollectionChangedEventArgs> ItemChanged { get => _filteredItems.CollectionChangedAsObservable(); }
        public EquipmentRepository EquipmentRepository => GroupModel.EquipmentRepository;

        public ICurrentRepository CurrentRepository => GroupModel.CurrentRepository;
        
        private PointShopCategoryType _currentCategory;
        private static readonly PropertyChangedEventArgs CurrentCategoryProperty = new PropertyChangedEventArgs(nameof(CurrentCategory));
        public PointShopCategoryType CurrentCategory
        {
            get => _currentCategory;
            set
            {
                if (SetProperty(ref _currentCategory, value, CurrentCategoryProperty))
                {
                    // The lambda captures the new category, so the predicate compares each item's
                    // Info.Category with the value being set here.
                    _filteredItems.Predicate = x => x.Content.Info.Category == value;
                }
            }
        }

        protected override void OnFirstAttaching()
        {
            // Mirrors the shop's Items into _items, wrapping each item in a
            // PointShopItemContentModel built on the points inventory; the binding is registered
            // in Disposables.
            Disposables.Add(GroupModel.Model.Items.Bind(
                _items,
                x => new PointShopItemContentModel(x, GroupModel.PointsRepository),
                x => x,
                x => x.Content));

            SubscribeMedalHolder(GroupModel.PointsRepository.CommonMedalHolder(), x => CommonMedalQuantity = x);
            SubscribeMedalHolder(GroupModel.PointsRepository.RareMedalHolder(), x => RareMedalQuantity = x);
            SubscribeMedalHolder(GroupModel.PointsRepository.SuperRareMedalHolder(), x => SuperRareMedalQuantity = x);
        }

        /// <summary>
        /// The setter runs once with the current item, so the property is set before any change
        /// arrives, and then again on each change.
        /// </summary>
        private void SubscribeMedalHolder(InventoryItemHolder<ParameterIndexedValue> holder, Action<ParameterIndexedValue> setter)
        {
            setter(holder.Item);
            Disposables.Add(holder.SubscribeItemChanged(setter));
        }

        public Task InitializeAsync(CancellationToken ct)
        {
            // Banners are built only after the group initialization succeeds, each from the shop
            // model's Banners through CreateWithoutReadManagement.
            return GroupModel.InitializeAsync(ct).OnSuccess(() =>
            {
                BannerContentModels = GroupModel.Model.Banners.Select(x => AnnouncementBannerContentModel.CreateWithoutReadManagement(x)).ToArray();
            });
        }
        
        public Task BuyPointShopItemsAsync(PointShopItem item, int quantity)
        {
            return GroupModel.Model.BuyPointShopItemsAsync(item, quantity);
        }

        /// <summary>
        /// Backing storage for the bindable properties, updated in place by SetProperty through ref
        /// fields.
        /// </summary>
        private struct NotifyRecord
        {
            public ParameterIndexedValue CommonMedalQuantity;
            public ParameterIndexedValue RareMedalQuantity;
            public ParameterIndexedValue SuperRareMedalQuantity;
            public AnnouncementBannerContentModel[] BannerContentModels;
        }
    }
}
