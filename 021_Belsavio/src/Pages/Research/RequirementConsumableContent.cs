/*
 * Shows one consumable that a research requires: its thumbnail, name, held quantity and the gap to
 * the required amount. When it is lacking and on sale, it also offers buy buttons for charge coin
 * or loyalty points. The view binds a RequirementConsumable from its DataContext through
 * SetBindingThis at start and on each non-null context change. A buy click runs
 * BuyConsumableIterator as a coroutine, which waits for the model's CanBuy check and then opens a
 * ShopItemBuyMultipleDialog for that currency.
 */
using System;
using System.Collections;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using WelneLio;
using WelneLio.UI.Controls;
using GeneratedCommon;
using I2.Loc;
using Belsavio.Common.Thumbnail;
using Belsavio.DataModels;
using Belsavio.Controls;
using Belsavio.Pages.Shop;
using Belsavio.ResourceModel;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages.Research
{
	[DataContextType(typeof(RequirementConsumable))]
	public class RequirementConsumableContent : CommonView, IComposite, ICommonSuppressibleDialogUser, IDataContextType, IAssetConsumer, IConsumableDialogUser
	{
		[SerializeField]
		private ContentControl _consumableThumbnailContentControl;

		[SerializeField]
		private Image _lackIconImage;

		[SerializeField]
		private Text _nameText;

		[SerializeField]
		private Text _preItemValueText;

		[SerializeField]
		private Text _postItemLabelText;

		[SerializeField]
		private Text _postItemValueText;

		[SerializeField]
		private CommonButton _loyaltyPointButton;

		[SerializeField]
		private Image _loyaltyPointIconImage;

		[SerializeField]
		private Text _loyaltyPointValueText;

		[SerializeField]
		private CommonButton _chargeCoinButton;

		[SerializeField]
		private Image _chargeCoinIconImage;

		[SerializeField]
		private Text _chargeCoinValueText;

		Type IDataContextType.DataContextType
		{
			get { return typeof (RequirementConsumable); }
		}

		public new RequirementConsumable ViewModel
		{
			get { return (RequirementConsumable) DataContext; }
		}

		void OnStart()
		{
			// Subscribing before the immediate bind below means a context set before start and any
			// later change both get drawn.
			DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null)
				{
					return;
				}
				SetBindingThis(ViewModel);
			});
			if (ViewModel != null)
			{
				SetBindingThis(ViewModel);
			}
		}

		protected override void StartInternal()
		{
			base.StartInternal();
			OnStart();
			// The two currency icons do not depend on the bound value, so they are loaded once
			// here rather than on every bind.
			_loyaltyPointIconImage.SetParameterCodeIconAsync(this.GetAssetManager(), ParameterCode.Loyalty).FireAndForget();
			_chargeCoinIconImage.SetParameterCodeIconAsync(this.GetAssetManager(), ParameterCode.ChargeCoin).FireAndForget();
		}

		void SetBindingThis(RequirementConsumable value)
		{
			_chargeCoinButton.Label = ScriptLocalization.TermDefinition_Common.Buy;
			_loyaltyPointButton.Label = ScriptLocalization.TermDefinition_Common.Buy;
			_postItemLabelText.text = ScriptLocalization.TermDefinition_RequirementConsumableContent.QuantityOfLack;
			// The thumbnail tints from white to red only when the requirement is not Enough.
			var color = (value.Sufficiency == RequirementSufficiency.Enough
				? ThumbnailContentModelBase.ColorTransitionType.WhiteToWhite
				: ThumbnailContentModelBase.ColorTransitionType.WhiteToRed);
			_consumableThumbnailContentControl.DataContext = new ConsumableThumbnailContentModel(value.Consumable.GetConsumable(), QuantityDisplayMode.AvailableQuantity)
			{
				ColorTransition = color
			};
			_nameText.text = value.Name;
			var isLack = value.Sufficiency != RequirementSufficiency.Enough;
			_lackIconImage.gameObject.SetActive(isLack);
			_preItemValueText.text = value.CurrentQuantity.ToSeparateString();
			// Shows the distance between held and required quantity: holding 3 of 10 shows 7, and
			// the absolute value keeps it non-negative when more is held than needed.
			_postItemValueText.text = (Mathf.Abs(value.CurrentQuantity - value.Value)).ToSeparateString();
			_postItemValueText.color = isLack ? ColorConstants.Red : ColorConstants.Black;
			_postItemLabelText.gameObject.SetActive(isLack);
			SetSufficiency(value.Sufficiency, value.Consumable.ConsumableMaster.Info);
			// Each handler captures the value bound here, so a purchase targets that requirement;
			// the subscriptions are handed to DataContextDisposables.
			DataContextDisposables.Add(_chargeCoinButton.Click.Subscribe(() =>
			{
				TaskHelper.StartCoroutine(BuyConsumableIterator(value, ParameterCode.ChargeCoin), null).FireAndForget();
			}));
			DataContextDisposables.Add(_loyaltyPointButton.Click.Subscribe(() =>
			{
				TaskHelper.StartCoroutine(BuyConsumableIterator(value, ParameterCode.Loyalty), null).FireAndForget();
			}));
		}

		IEnumerator BuyConsumableIterator(RequirementConsumable value, ParameterCode costCode)
		{
			// With CancellationToken.None the availability check cannot be cancelled from here.
			var cancellationToken = CancellationToken.None;
			var canBuyTask = value.CanBuy(costCode, cancellationToken);
			// Yielding null polls the task once per frame without blocking.
			while (!canBuyTask.IsCompleted)
			{
				yield return null;
			}
			// When CanBuy answers false the coroutine ends and no dialog opens.
			if (!canBuyTask.Result)
			{
				yield break;
			}
			var model = new ShopItemBuyMultipleDialogModel(value, costCode);
			yield return this.StartDialogCoroutine<ShopItemBuyMultipleDialog>(model);
		}

		void SetSufficiency(RequirementSufficiency value, ItemInfo info)
		{
			// A buy button needs the value to be exactly Lack, while the lack icon shows for any
			// value other than Enough; each button also needs the item to be sold for its
			// currency.
			var chargeCoin = (value == RequirementSufficiency.Lack && info.ForSaleBy(ParameterCode.ChargeCoin));
			var loyaltyPoint = (value == RequirementSufficiency.Lack && info.ForSaleBy(ParameterCode.Loyalty));
			_chargeCoinButton.gameObject.SetActive(chargeCoin);
			_loyaltyPointButton.gameObject.SetActive(loyaltyPoint);
			// Prices are written only for visible buttons, so a hidden button keeps its previous
			// text.
			if (chargeCoin)
			{
				_chargeCoinValueText.text = info.SellingInfo.ChargeCoin.Value.ToSeparateString();
			}
			if (loyaltyPoint)
			{
				_loyaltyPointValueText.text = info.SellingInfo.LoyaltyPoint.Value.ToSeparateString();
			}
		}
	}
}
