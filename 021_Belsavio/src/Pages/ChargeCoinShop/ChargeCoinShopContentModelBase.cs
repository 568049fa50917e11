/*
 * Wraps one lineup entry as a bindable coin shop item whose display data comes from the item of
 * the entry's main group. The constructor only stores its inputs. On first attach the model starts
 * a per-second countdown notification when needed and subscribes to payment info, which feeds the
 * birth-date and remaining-value properties. Purchase, exchange and birth-date calls are forwarded
 * to the payment model or controller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Platforms.Payment;
using Belsavio.Views;

namespace Belsavio.Pages.ChargeCoinShop
{
	/// <summary>
	/// チャージコインショップのアイテムモデルの基底
	/// </summary>
	public class ChargeCoinShopContentModelBase : DisposeOnDetachingBindableBase, IChargeCoinShopItemViewModel
	{
		private PaymentModel _model;
		private SkuLineupItem _skuLineup;
		private ClientPlatformType _clientPlatformType;
		private string _currency;
		private PaymentInfo _paymentInfo;

		SkuLineupItem IChargeCoinShopItemViewModel.Lineup => _skuLineup;
		public SkuItemMaster Item => Group.Item;

		/// <summary>
		/// Lists the lineup's own item first, then each subsequent group's item in order; with no
		/// subsequent groups the array holds one element.
		/// </summary>
		public SkuItemMaster[] Items
		{
			get
			{
				var items = new List<SkuItemMaster>();
				items.Add(Item);

				if (_skuLineup.SubsequentSkuGroups != null)
				{
					items.AddRange(_skuLineup.SubsequentSkuGroups.Select(x => x.Item));
				}

				return items.ToArray();
			}
		}

		public SkuGroup Group => _skuLineup.SkuGroup;
		public int GroupId => _skuLineup.SkuGroup.Id;
		public int ImageId => _skuLineup.SkuGroup.BannerImageId;

		public string LocalizedTitle => Item.LocalizedTitle;
		public string Title => Item.Title;
		public string FormattedPrice
		{
			get
			{
				// Strips every space from the store's localized price, e.g. "$ 0.99" becomes
				// "$0.99".
				var formatted = Item.LocalizedPrice.Replace(" ", string.Empty);
				return formatted;
			}
		}
		/// <summary>
		/// Total gold shown is paid value plus free gold, e.g. 100 + 20 gives 120.
		/// </summary>
		public int Gold => Item.Value + Item.FreeGold;
		public string Description => Item.Description;
		public TimeSpan? RemainderTime => _skuLineup.SkuGroup.RemainderTime;
		public string DebugMessage
		{
			get
			{
				// Appends the platform sku id to the denial text: the Android id on Android, the
				// iOS id for every other platform type.
				var message = I2.Loc.ScriptLocalization.TermDefinition.PurchaseInPlatformDenied;
				if (_clientPlatformType == ClientPlatformType.Android)
				{
					message += Item.AndroidPlatformSkuId;
				}
				else
				{
					message += Item.IosPlatformSkuId;
				}
				return message;
			}
		}

		public string ValiantDependencyUnsolvedMessage
		{
			get
			{
				var group = _skuLineup.SkuGroup;
				var item = group.Item;
				// Select is lazy, so FirstOrDefault stops at the first dependency that returns a
				// message; the result is null when none does.
				var messages = item.ValiantDependencies.Select(d => d.GetValiantDependencyUnsolvedMessage(_model.ValiantRepository, item.RewardsWithoutAllianceGift));
				return messages.FirstOrDefault(m => m != null);
			}
		}

		protected override void OnFirstAttaching()
		{
			base.OnFirstAttaching();

			// The once-a-second change notification for the countdown is set up only if the group
			// has a remaining time at first attach.
			if (RemainderTime != null)
			{
				AddIntervalUpdate(() => { OnPropertyChanged("RemainderTime"); }, TimeSpan.FromSeconds(1));
			}

			// Payment info arrives only through this subscription, which is kept in Disposables so
			// it ends with the model.
			Disposables.Add(_model.PaymentInfo.SubscribeItemChanged(x =>
			{
				PaymentInfo = x;
			}));
		}

		public bool IsBirthDateUnregistered => PaymentInfo.IsBirthDateUnregistered;
		public bool IsAuthenticationRequired => _currency == "JPY";
		public int? RemainingValue => PaymentInfo.RemainingValue;
		public bool IsExpired => _skuLineup.SkuGroup.IsExpired;
		public double Price => Item.Price;

		private PaymentInfo PaymentInfo
		{
			get
			{
				return _paymentInfo;
			}
			set
			{
				// The dependent properties are re-raised only when SetProperty reports a changed
				// value.
				if (SetProperty(ref _paymentInfo, value))
				{
					OnPropertyChanged(nameof(IsBirthDateUnregistered));
					OnPropertyChanged(nameof(RemainingValue));
				}
			}
		}

		public ChargeCoinShopContentModelBase(PaymentModel model, SkuLineupItem lineup, ClientPlatformType clientPlatformType, string currency)
		{
			_model = model;
			_skuLineup = lineup;
			_clientPlatformType = clientPlatformType;
			_currency = currency;
		}

		public System.Threading.Tasks.Task SetBirthDateAsync(DateTimeOffset birthDate)
		{
			return _model.SetBirthDateAsync(
				birthDate.Year,
				birthDate.Month,
				birthDate.Day
			);
		}

		public System.Threading.Tasks.Task BuySkuItemAsync(PaymentController payment, bool waitResultDialog)
		{
			// The model chooses the store sku id for the item, and the item and group ids are sent
			// along with it.
			return payment.BuySkuItemAsync(_model.GetPlatformSkuId(Item), Item.Id, GroupId, waitResultDialog);
		}

		public System.Threading.Tasks.Task ExchangeSkuItemAsync(SkuItemMaster exchangeResult, PaymentController payment, bool waitResultDialog)
		{
			// Both checks throw before any task starts. A group with no exchange cost is not an
			// exchange target, and a cost that can't be paid gives the shortage message with the
			// consumable's name.
			if (Group.ExchangeCost == null)
			{
				throw new Belsavio.DataModels.ApplicationException(ApplicationErrorType.None, I2.Loc.ScriptLocalization.TermDefinition_ChargeCoinShopView.IsNotExchangeTarget);
			}

			if (!Group.CanExchange)
			{
				throw new Belsavio.DataModels.ApplicationException(ApplicationErrorType.None, string.Format(I2.Loc.ScriptLocalization.TermDefinition_ChargeCoinShopView.ExchangeCostLackFormat, Group.ExchangeCost.ConsumableMaster.Info.Name));
			}

			return payment.ExchangeSkuItemAsync(Group.ExchangeCost.MasterId, Group.SkuItemExchangeCandidate.Id, exchangeResult, waitResultDialog);
		}
	}
}
