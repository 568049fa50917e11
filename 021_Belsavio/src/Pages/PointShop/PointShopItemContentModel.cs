/*
 * Wraps one PointShopItem for display. Each actual price becomes a payment that watches the
 * player's balance for that price's parameter code, and the payments are merged into one flag that
 * tells whether any price cannot be paid. The inventory quantity and the remaining time are filled
 * in only when the model is first attached. The quantity follows the item's own holder, and the
 * time is read again every second while the item has a time limit.
 */
namespace Belsavio.Pages.PointShop
{
    using Belsavio.DataModels;
    using Belsavio.Views;
    using WelneLio.ComponentModel;
    using WelneLio.Inventories;
    using System;
    using System.ComponentModel;
    using WelneLio.Common;
    using System.Collections.Generic;
    using System.Linq;
    public class PointShopItemContentModel : DisposeOnDetachingBindableBase
    {
        /// <summary>
        /// Pairs one price with the player's live balance of the same code. Lacks is true only when
        /// the balance is strictly below the price, so a balance equal to the price is enough.
        /// </summary>
        private class PointShopPayment
        {
            private ParameterIndexedValue _price;
            public PointShopPayment(ParameterIndexedValue price, INotifyItemChangedInventory<ParameterIndexedValue> pointInventory)
            {
                _price = price;
                Cash = pointInventory.GetItemHolder(price.Code).Select(x => x.Value);

                Lacks = Cash.Select(x => x < price.Value);
            }

            public ParameterCode Code => _price.Code;
            public long Price => _price.Value;
            public INotifyItemChangedItem<long> Cash { get; private set; }
            public INotifyItemChangedItem<bool> Lacks { get; private set; }
            
            public ParameterContentModel ToParameterContentModel()
            {
                // Gives the price entry both the current lack flag and its change notifications.
                return new ParameterContentModel(_price, Lacks.Item, Lacks.ItemChanged());
            }
        }

        private static readonly PropertyChangedEventArgs QuantityInInventoryProperty = new PropertyChangedEventArgs(nameof(QuantityInInventory));
        private static readonly PropertyChangedEventArgs RemainderTimeProperty = new PropertyChangedEventArgs(nameof(RemainderTime));

        private struct NotifyRecord
        {
            public long? QuantityInInventory;
            public TimeSpan? RemainderTime;
        }
        
        private NotifyRecord _value;

        private PointShopItem _content;

        public PointShopItemContentModel(
            PointShopItem content,
            INotifyItemChangedInventory<ParameterIndexedValue> pointInventory)
        {
            _content = content;
            // A fraction such as 3 of 5 is made only when both the item quantity and the maximum
            // are set; if either is null, Quantity stays null.
            Quantity = content.Quantity != null && content.Info.MaxQuantity != null
                ? new Fraction<long>(content.Quantity.Value, content.Info.MaxQuantity.Value)
                : ((Fraction<long>)null);

            // ToArray builds the payments once, so each price sets up its holder a single time.
            // Prices is still a lazy projection that creates new ParameterContentModels on every
            // enumeration.
            var payments = content.Info.ActualPrices.Select(x => new PointShopPayment(x, pointInventory)).ToArray();
            Prices = payments.Select(x => x.ToParameterContentModel());

            // The condition is true as soon as one payment lacks cash, and false for an item with
            // no prices.
            LacksAnyCash = InventoryItemHolder.GetItemHolder(pointInventory, () => payments.Any(x => x.Lacks.Item));
        }

        public long? QuantityInInventory
        {
            get { return _value.QuantityInInventory; }
            set { SetProperty(ref _value.QuantityInInventory, value, QuantityInInventoryProperty); }
        }
        
        public TimeSpan? RemainderTime
        {
            get { return _value.RemainderTime; }
            set { SetProperty(ref _value.RemainderTime, value, RemainderTimeProperty); }
        }

        public PointShopItem Content => _content;
        public string Description => _content.Info.Description;
        public RewardPlan RewardPlan => _content.Info.Reward;
        public Fraction<long> Quantity { get; private set; }
        public IEnumerable<ParameterContentModel> Prices { get; private set; } 
        public INotifyItemChangedItem<bool> LacksAnyCash { get; private set; }
        public bool IsNew { get; private set; }
        public string ValiantDependencyUnsolvedMessage => _content.ValiantDependency.GetValiantDependencyUnsolvedMessage(_content.Info.ValiantRepository, new[] { _content.Info.Reward });

        protected override void OnFirstAttaching()
        {
            if (_content.Info.QuantityInInventory != null)
            {
                QuantityInInventory = _content.Info.QuantityInInventory.Item;
                Disposables.Add(_content.Info.QuantityInInventory.SubscribeItemChanged(x => QuantityInInventory = x));
            }
            else
            {
                QuantityInInventory = default(long?);
            }

            RemainderTime = _content.Info.RemainderTime;
            if (_content.Info.RemainderTime != null)
            {
                AddIntervalUpdate(() => RemainderTime = _content.Info.RemainderTime, TimeSpan.FromSeconds(1));
            }
        }
    }
}
