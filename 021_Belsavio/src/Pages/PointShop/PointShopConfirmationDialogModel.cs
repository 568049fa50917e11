/*
 * Holds the state behind the point-shop confirmation dialog: the reward, the per-currency price
 * rows, the reward counts before and after purchase, the allowed and chosen quantity, and expiry.
 * The constructor builds the price rows first, because GetMaxQuantity reads them, then derives
 * MaxQuantity and CanBuyMultiple. A change to SelectedQuantity pushes the new quantity into each
 * price row and recomputes the post-purchase count, as does a change to the pre-purchase count.
 * Expiry tracking starts in OnFirstAttaching, not in the constructor, and its wait is cancelled
 * through Disposables.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Inventories;

namespace Belsavio.Pages.PointShop
{
    public class PointShopConfirmationDialogModel : DisposeOnDetachingBindableBase
    {
        /// <summary>
        /// Backing storage for notifying properties, passed by ref to SetProperty.
        /// </summary>
        private struct NotifyRecord
        {
            public long? PostRewardQuantityInInventory;
            public bool Expired;
        }

        private NotifyRecord _value;


        private static readonly PropertyChangedEventArgs PostRewardQuantityInInventoryProperty = new PropertyChangedEventArgs(nameof(PostRewardQuantityInInventory));

        public long? PostRewardQuantityInInventory
        {
            get { return _value.PostRewardQuantityInInventory; }
            set
            {
                
                SetProperty(ref _value.PostRewardQuantityInInventory, value, PostRewardQuantityInInventoryProperty);

            }
        }

        private static readonly PropertyChangedEventArgs ExpiredProperty = new PropertyChangedEventArgs(nameof(Expired));

        public bool Expired
        {
            get { return _value.Expired; }
            set
            {
                SetProperty(ref _value.Expired, value, ExpiredProperty);
                
            }
        }



        public RewardPlan Reward => _content.Info.Reward;

        
        private static readonly PropertyChangedEventArgs RewardQuantityInInventoryProperty = new PropertyChangedEventArgs(nameof(PreRewardQuantityInInventory));
        private long? _preRewardQuantityInInventory;
        public long? PreRewardQuantityInInventory
        {
            get { return _preRewardQuantityInInventory; }
            set
            {
                // Recomputes the post count only when SetProperty reports a change.
                if (SetProperty(ref _preRewardQuantityInInventory, value, RewardQuantityInInventoryProperty))
                {
                    UpdatePostRewardQuantity();
                }
            }
        }



        public bool CanBuyMultiple { get; private set; }
        


        public long MaxQuantity { get; private set; }


        private static readonly PropertyChangedEventArgs SelectedQuantityProperty = new PropertyChangedEventArgs(nameof(SelectedQuantity));
        /// <summary>
        /// Starts at 1, the lower bound the setter uses.
        /// </summary>
        private long _selectedQuantity = 1L;

        public long SelectedQuantity
        {
            get { return _selectedQuantity; }
            set
            {
                // ClampProperty receives the bounds 1 and MaxQuantity; only when it reports a
                // change are the price rows and the post count updated.
                if (_PropertyChanged.ClampProperty(ref _selectedQuantity, value, 1L, MaxQuantity, SelectedQuantityProperty.PropertyName, this))
                {
                    foreach (var item in Prices)
                    {
                        item.SetSelectedQuantity(_selectedQuantity);
                    }
                    UpdatePostRewardQuantity();
                }
            }
        }

        public PointShopConfirmationParameterContentModel[] Prices { get; private set; }


        private readonly PointShopItem _content;

        public PointShopConfirmationDialogModel(ICurrentRepository repository, EquipmentRepository equipmentRepository, PointShopItem content)
        {

            _content = content;
            // Built before MaxQuantity, because GetMaxQuantity divides each row's PreQuantity by
            // its Price.
            Prices = content.Info.ActualPrices.Select(x =>
                new PointShopConfirmationParameterContentModel(x.Code, GetQuantityInInventory(repository, x.Code), x.Value)
                ).ToArray();

            

            if (content.Info.QuantityInInventory != null)
            {
                // Seeds the count now and follows later changes; the subscription is added to
                // Disposables.
                PreRewardQuantityInInventory = content.Info.QuantityInInventory.Item;
                Disposables.Add(
                    content.Info.QuantityInInventory.SubscribeItemChanged((x) => PreRewardQuantityInInventory = x)
                    );
            }
            else
            //アイテム数が無限
            {
                PreRewardQuantityInInventory = default;

            }

            
            MaxQuantity = GetMaxQuantity(equipmentRepository, content);

            // Quantity controls appear only when the item allows multiples and at least two units
            // fit every limit.
            CanBuyMultiple = content.Info.CanBuyMultiple && MaxQuantity > 1;

            Expired = false;
        }

        

        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();

            // Registered in Disposables, so disposing them cancels the expiry wait.
            _cts = new CancellationTokenSource();
            this.Disposables.Add(_cts.Cancel);

            //確定(情報未取得ではなく、それが必要ない)なら何もしない
            if (_content.Info.RemainderTime.HasValue)
            {
                Expired = _content.Info.Expired;
                // When the wait succeeds, Expired turns true, and the dialog treats that as a
                // close.
                _content.Info.AwaitExpiredDate(_cts.Token).OnSuccess(() => Expired = true).FireAndForget();
            }
           

            
        }

        private long GetMaxQuantity(EquipmentRepository equipmentRepository, PointShopItem content)
        {
            // A null stock means no stock limit, so it becomes long.MaxValue and drops out of the
            // minimum.
            var stockQuantity = content.Quantity ?? long.MaxValue;
            long rewardQuantity = long.MaxValue;
            //装備インベントリ(tbl_equipment)の所持数を超えてはいけない
            if (content.Info.Reward.Discriminator == RewardPlanType.Equipment)
            {
                // Equipment rewards are limited by remaining equipment capacity: a remainder of 10
                // at 3 per unit allows 3 units.
                rewardQuantity = equipmentRepository.CapacityRemainder / content.Info.Reward.Quantity;
            }

            // Each price allows PreQuantity / Price units, and the scarcest one wins: 1000 held at
            // 300 and 50 held at 20 give min(3, 2) = 2. No prices gives 0.
            var priceQuantity = Prices.Any() ? Prices.Select(x=> x.PreQuantity / x.Price).Min() : 0;
            return Math.Min( Math.Min(stockQuantity, rewardQuantity) , priceQuantity);
        }


        /// <summary>
        /// Only medal codes are handled; any other code throws.
        /// </summary>
        private long GetQuantityInInventory(ICurrentRepository repository, ParameterCode code)
        {
            if(code.IsMedal)
            {
                return repository.GetPointItem(code).Value;
            }
            throw new NotImplementedException(code.ToString());

        }


        void UpdatePostRewardQuantity()
        {
            // Lifted long? arithmetic: a null pre count gives a null post count; otherwise 5 + 2 *
            // 3 = 11.
            PostRewardQuantityInInventory = PreRewardQuantityInInventory + Reward.Quantity * SelectedQuantity;            
        }

        CancellationTokenSource _cts;
        
    }
}
