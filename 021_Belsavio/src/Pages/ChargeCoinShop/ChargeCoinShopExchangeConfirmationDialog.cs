/*
 * A confirmation dialog for trading a consumable for SKU items, closing with true on exchange or
 * false on close. It shows the required item with its thumbnail, the held quantity before and
 * after, the SKU items, the included rewards and the alliance gifts. StartInternal first runs
 * OnStart, which copies the model's values into the widgets and wires the buttons, and then sets
 * the localized labels. The excluded-rewards button opens a reward dialog for the same SKU items
 * while this dialog stays open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Tasks;
using Belsavio.Common.Thumbnail;
using Belsavio.DataModels;
using Belsavio.Dialog;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

namespace Belsavio.Pages.ChargeCoinShop
{
	[DataContextType(typeof(ChargeCoinShopExchangeConfirmationDialogModel))]
	public partial class ChargeCoinShopExchangeConfirmationDialog : ResultDialogBase<bool>, IComposite, IDataContextType, IDialogUser
	{
		Type IDataContextType.DataContextType
		{
			get
			{
				return typeof(ChargeCoinShopExchangeConfirmationDialogModel);
			}
		}



		public ChargeCoinShopExchangeConfirmationDialogModel ViewModel
		{
			get
			{
				return (ChargeCoinShopExchangeConfirmationDialogModel)base.DataContext;
			}
		}



		/// <summary>
		/// Subscribes to DataContextChanged so that a later model refills every widget and rewires
		/// the buttons. It then fills the widgets at once if a model was assigned before start.
		/// </summary>
		private void OnStart()
		{
			this.DataContextChanged.Subscribe<object>(delegate(object value)
			{
				if (this.ViewModel == null)
				{
					return;
				}
				this.SetBindingThis(this.ViewModel);
				this.SetExchangeCost((this.ViewModel == null) ? null : this.ViewModel.ExchangeCost);
				this.SetBeforeQuantity((this.ViewModel == null) ? 0L : this.ViewModel.BeforeQuantity);
				this.SetAfterQuantity((this.ViewModel == null) ? 0L : this.ViewModel.AfterQuantity);
				this.SetSkuItemMasters((this.ViewModel == null) ? null : this.ViewModel.SkuItemMasters);
				this.SetRewards((this.ViewModel == null) ? null : this.ViewModel.Rewards);
				this.SetAllianceGifts((this.ViewModel == null) ? null : this.ViewModel.AllianceGifts);
			});
			if (this.ViewModel != null)
			{
				this.SetBindingThis(this.ViewModel);
				this.SetExchangeCost((this.ViewModel == null) ? null : this.ViewModel.ExchangeCost);
				this.SetBeforeQuantity((this.ViewModel == null) ? 0L : this.ViewModel.BeforeQuantity);
				this.SetAfterQuantity((this.ViewModel == null) ? 0L : this.ViewModel.AfterQuantity);
				this.SetSkuItemMasters((this.ViewModel == null) ? null : this.ViewModel.SkuItemMasters);
				this.SetRewards((this.ViewModel == null) ? null : this.ViewModel.Rewards);
				this.SetAllianceGifts((this.ViewModel == null) ? null : this.ViewModel.AllianceGifts);
			}
		}



		protected override void StartInternal()
		{
			this.OnStart();
			this._titleText.text = ScriptLocalization.TermDefinition_Common.ExchangeTicket;
			// _headerTexts needs at least three entries: SKU items, included items and alliance
			// gifts.
			this._headerTexts[0].text = ScriptLocalization.TermDefinition_ChargeCoinShopExchangeConfirmationDialog.ExchangeSkuItems;
			this._headerTexts[1].text = ScriptLocalization.TermDefinition_ChargeCoinShopRewardDialog.IncludedItem;
			this._headerTexts[2].text = ScriptLocalization.TermDefinition_ChargeCoinShopRewardDialog.AllianceGift;
			this._showExcludedRewardsButton.Label = ScriptLocalization.TermDefinition_ChargeCoinShopExchangeConfirmationDialog.ExcludedRewards;
			this._exchangeButton.Label = ScriptLocalization.TermDefinition_Common.Exchange;
			this._requiredItemLabelText.text = ScriptLocalization.TermDefinition_Common.RequiredItem;
			this._attentionText.text = ScriptLocalization.TermDefinition_ChargeCoinShopRewardDialog.AttentionOfExchanging;
			this._closeButton.Label = ScriptLocalization.TermDefinition_Common.Close;
			this._closeButton.Sound = SoundEffectNames.Cancel;
		}



		/// <summary>
		/// The three subscriptions go into the base's DataContextDisposables. The lambda captures
		/// value, so the excluded-rewards dialog uses the model bound here even if ViewModel
		/// changes later.
		/// </summary>
		private void SetBindingThis(ChargeCoinShopExchangeConfirmationDialogModel value)
		{
			Extensions仮.Add(base.DataContextDisposables, new IDisposable[]
			{
				this._closeButton.Click.Subscribe(delegate()
				{
					// false reports the exchange as declined; the exchange button closes with
					// true.
					base.Close(false);
				}),
				this._exchangeButton.Click.Subscribe(delegate()
				{
					base.Close(true);
				}),
				this._showExcludedRewardsButton.Click.Subscribe(delegate()
				{
					// FireAndForget starts the coroutine without waiting for it, so this dialog
					// stays open while the nested dialog is shown.
					TaskHelper.StartCoroutine(this.ShowExcludedRewardsDialogIterator(value), null).FireAndForget();
				})
			});
		}



		/// <summary>
		/// The items of the exchange, in the reward dialog's excluded-rewards mode.
		/// </summary>
		private System.Collections.IEnumerator ShowExcludedRewardsDialogIterator(ChargeCoinShopExchangeConfirmationDialogModel value)
		{
			yield return this.GetDialogGroup().ShowDialogAsync(new ChargeCoinShopRewardDialogModel(value.SkuItemMasters, ChargeCoinShopRewardDialogModel.DisplayMode.ExcludedRewardsOfExchange));
		}

		/// <summary>
		/// The name comes from the consumable's master info, and the thumbnail gets a new content
		/// model that shows the quantity.
		/// </summary>
		private void SetExchangeCost(DataModels.Consumable value)
		{
			this._requiredItemNameText.text = value.ConsumableMaster.Info.Name;
			this._consumableThumbnailContentControl.DataContext = new ConsumableThumbnailContentModel(value, QuantityDisplayMode.Quantity);
		}



		/// <summary>
		/// Both counts come from the model, which computes them once at construction.
		/// </summary>
		private void SetBeforeQuantity(long value)
		{
			this._beforeQuantityText.text = NumberExtensions.ToSeparateString(value);
		}



		private void SetAfterQuantity(long value)
		{
			this._afterQuantityText.text = NumberExtensions.ToSeparateString(value);
		}



		private void SetSkuItemMasters(SkuItemMaster[] value)
		{
			this._skuItemMasterListView.DataContext = value;
		}



		private void SetRewards(RewardPlan[] value)
		{
			// EmptyIfNull makes a null array count as empty, so the group is hidden when there are
			// no rewards. The list view still receives the original array, even when it is null.
			this._rewardGroup.SetActive(Enumerable.Any<RewardPlan>(EnumerableEx.EmptyIfNull<RewardPlan>(value)));
			this._rewardListView.DataContext = value;
		}



		private void SetAllianceGifts(RewardPlan[] value)
		{
			// Uses the same visibility rule as the rewards group, applied to the alliance gifts.
			this._allianceGiftGroup.SetActive(Enumerable.Any<RewardPlan>(EnumerableEx.EmptyIfNull<RewardPlan>(value)));
			this._allianceGiftListView.DataContext = value;
		}



		[SerializeField]
		private Text _titleText;



		[SerializeField]
		private List<Text> _headerTexts;



		[SerializeField]
		private Text _requiredItemLabelText;



		[SerializeField]
		private Text _requiredItemNameText;



		[SerializeField]
		private ContentControl _consumableThumbnailContentControl;



		[SerializeField]
		private Text _beforeQuantityText;



		[SerializeField]
		private Text _afterQuantityText;



		[SerializeField]
		private Text _attentionText;



		[SerializeField]
		private ListView _skuItemMasterListView;



		[SerializeField]
		private GameObject _rewardGroup;



		[SerializeField]
		private ListView _rewardListView;



		[SerializeField]
		private GameObject _allianceGiftGroup;



		[SerializeField]
		private ListView _allianceGiftListView;



		[SerializeField]
		private CommonButton _closeButton;



		[SerializeField]
		private CommonButton _exchangeButton;



		[SerializeField]
		private CommonButton _showExcludedRewardsButton;



		private int _stepIndex;
	}
}
