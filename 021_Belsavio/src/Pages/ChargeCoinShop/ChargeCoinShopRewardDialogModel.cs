/*
 * Holds what the reward dialog shows for one SKU item at a time: the title, paid and free gold,
 * rewards and alliance gifts. The item constructor and MakeGetDialogModel store the items and the
 * mode, then call IndexChange, which copies one item's values into the notifying properties; the
 * view calls IndexChange again when paging. A third constructor shows a bare reward list. The
 * DialogGroup constructor lets the model open itself as a modal dialog.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using TaskNavigation.Navigatables.Dialogs;
using GeneratedCommon.Data;
using I2.Loc;
using Belsavio.DataModels;

namespace Belsavio.Pages.ChargeCoinShop
{
    public class ChargeCoinShopRewardDialogModel : BindableBase
    {
        public enum DisplayMode
        {
            Preview,
            Purchase,
            Exchange,
            ExcludedRewardsOfExchange,
        }

        struct NotifyRecord
        {
#pragma warning disable 649
            public string Title;
            public RewardPlan[] Rewards;
            public RewardPlan[] AllianceGifts;
            public int? FreeGold;
            public int PaidGold;
#pragma warning restore 649
        }

        NotifyRecord _value;

        /// <summary>
        /// Shared event args, one per property, reused on every change; their names are the ones
        /// the view's switch compares against.
        /// </summary>
        static readonly PropertyChangedEventArgs TitleProperty = new PropertyChangedEventArgs(nameof(Title));
        static readonly PropertyChangedEventArgs RewardsProperty = new PropertyChangedEventArgs(nameof(Rewards));
        static readonly PropertyChangedEventArgs AllianceGiftsProperty = new PropertyChangedEventArgs(nameof(AllianceGifts));
        static readonly PropertyChangedEventArgs FreeGoldProperty = new PropertyChangedEventArgs(nameof(FreeGold));
        static readonly PropertyChangedEventArgs PaidGoldProperty = new PropertyChangedEventArgs(nameof(PaidGold));

        /// <summary>
        /// items needs at least one entry, because IndexChange(0) reads Items[0].
        /// </summary>
        public ChargeCoinShopRewardDialogModel(SkuItemMaster[] items, DisplayMode mode)
        {
            Items = items;
            Mode = mode;
            IndexChange(0);
        }

        public string Title
        {
            get => _value.Title;
            set => SetProperty(ref _value.Title, value, TitleProperty);
        }

        public RewardPlan[] Rewards
        {
            get => _value.Rewards;
            set => SetProperty(ref _value.Rewards, value, RewardsProperty);
        }

        public RewardPlan[] AllianceGifts
        {
            get => _value.AllianceGifts;
            set => SetProperty(ref _value.AllianceGifts, value, AllianceGiftsProperty);
        }

        public int? FreeGold
        {
            get => _value.FreeGold;
            set => SetProperty(ref _value.FreeGold, value, FreeGoldProperty);
        }

        public int PaidGold
        {
            get => _value.PaidGold;
            set => SetProperty(ref _value.PaidGold, value, PaidGoldProperty);
        }

        public SkuItemMaster[] Items { get; private set; }

        public DisplayMode Mode { get; private set; }

        public void IndexChange(int index)
        {
            // index must lie between 0 and Items.Length - 1; the view's ChangeStep checks this
            // before it calls.
            var value = Items[index];
            PaidGold = value.Value;
            // Only Preview shows each item's own title; every other mode shows a fixed localized
            // title whatever the item.
            switch (Mode)
            {
                case DisplayMode.Preview:
                    Title = value.Title;
                    break;
                case DisplayMode.Purchase:
                    Title = ScriptLocalization.TermDefinition_ChargeCoinShopRewardDialog.PurchasedItem;
                    break;
                case DisplayMode.Exchange:
                    Title = ScriptLocalization.TermDefinition_ChargeCoinShopRewardDialog.ExchangeResult;
                    break;
                case DisplayMode.ExcludedRewardsOfExchange:
                    Title = ScriptLocalization.TermDefinition_ChargeCoinShopRewardDialog.ExcludedRewardsOfExchange;
                    break;
            }
            FreeGold = value.FreeGold;
            // A null source list gives a null array, which the view treats as empty and hides.
            Rewards = value.RewardsWithoutAllianceGift?.ToArray();
            AllianceGifts = value.AllianceGifts?.ToArray();
        }

        /// <summary>
        /// Set only by the DialogGroup constructor and used only by OpenAsync.
        /// </summary>
        readonly DialogGroup _dialogGroup;

        /// <summary>
        /// The dialog of an item got, shown in the group given: MakeGetDialogModel sets the item, OpenAsync shows it.
        /// </summary>
        public ChargeCoinShopRewardDialogModel(DialogGroup dialogGroup)
        {
            _dialogGroup = dialogGroup;
        }

        /// <summary>
        /// Whether the item got is shown as received already.
        /// </summary>
        public bool AlreadyGet { get; set; }

        /// <summary>
        /// Shows the item as got; setup adjusts the model before it is shown.
        /// </summary>
        public void MakeGetDialogModel(SkuItemMaster item, Action<ChargeCoinShopRewardDialogModel> setup = null)
        {
            // One item in Purchase mode gives the PurchasedItem title and no paging. setup runs
            // after IndexChange, so it can replace the values just set, such as Title.
            Items = new[] { item };
            Mode = DisplayMode.Purchase;
            IndexChange(0);
            setup?.Invoke(this);
        }

        /// <summary>
        /// Shows the dialog; closed runs with the model once it has closed.
        /// </summary>
        public Task OpenAsync(Action<ChargeCoinShopRewardDialogModel> closed)
        {
            return _dialogGroup.ShowModalDialogAsync(this).OnSuccess(() => closed(this));
        }

        /// <summary>
        /// The rewards of a shop content, all on one page with no item paging. Whether the shop asks
        /// for authentication changes nothing the dialog shows.
        /// </summary>
        public ChargeCoinShopRewardDialogModel(RewardPlan[] rewards, bool isAuthenticationRequired)
        {
            // Mode keeps its default, Preview, so the view wires paging, but with zero items
            // SetButtonActive hides both buttons. Title stays null and PaidGold stays 0.
            Items = new SkuItemMaster[0];
            Rewards = rewards;
        }
    }
}
