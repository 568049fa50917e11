/*
 * Wraps a ConsumableModel as a bindable view model whose name, price, quantity and sale flags are
 * computed from the model on each get. On first attach it subscribes to the model's item,
 * charge-coin and loyalty-point holders and raises property-changed for the values that come from
 * each. For energy items, a one-second interval re-raises HasEnergyEnough, because that value
 * depends on the hero's usable count, which none of the subscribed holders covers. Subclasses
 * override IsAvailable to add their own conditions, and these flow into CanUseItem.
 */
using System;
using Belsavio.DataModels;
using WelneLio.ComponentModel;
using Belsavio.Models;
using System.Reactive.Linq;
using WelneLio.Inventories;

namespace Belsavio
{
	/// <summary>
	/// ショップのコンテンツ画像モデル
	/// </summary>
	public abstract class ConsumableContentModelBase
		: DisposeOnDetachingBindableBase, IShopContentModel
	{
		public ConsumableModel ConsumableModel
		{
			get { return _model; }
		}
		private ConsumableModel _model;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ConsumableContentModelBase(ConsumableModel model)
		{
			_model = model;
		}

		/// <summary>
		/// アイテム/アイテムの使用状態の変更時処理
		/// </summary>
		protected override void OnFirstAttaching()
		{
			// Each subscription is added to Disposables so it is disposed along with the model's
			// other registered resources; without this, the handlers would stay attached to the
			// holders.
			Disposables.Add(_model.ItemHolder.Changed.Subscribe(OnItemChanged));
			Disposables.Add(_model.ChargeCoinHolder.Changed.Subscribe(OnChargeCoinChanged));
			Disposables.Add(_model.LoyaltyPointHolder.Changed.Subscribe(OnLoyaltyPointChanged));

			// HasEnergy is read only once, at first attach. An item that becomes an energy item
			// later gets no interval, and an item that runs out keeps its interval.
			if (HasEnergy)
			{
				AddIntervalUpdate(() =>
				{
					OnPropertyChanged(() => HasEnergyEnough);
				}, TimeSpan.FromSeconds(1));
			}
		}

		#region IConsumableContentModel メンバー

		/// <summary>
		/// アイテム
		/// </summary>
		public Belsavio.DataModels.Consumable Item { get { return _model.Item; } }

		/// <summary>
		/// 名称
		/// </summary>
		public String Name { get { return _model.Name; } }

		/// <summary>
		/// 説明
		/// </summary>
		public String Description { get { return _model.Description; } }

		/// <summary>
		/// 所持数
		/// </summary>
		public Int64 Quantity { get { return _model.Quantity; } }

		/// <summary>
		/// 購入金額(課金通貨)
		/// </summary>
		public Int64? ChargeCoinPrice { get { return _model.ChargeCoinPrice; } }

		/// <summary>
		/// 購入金額(報奨通貨)
		/// </summary>
		public Int64? LoyaltyPointPrice { get { return _model.LoyaltyPointPrice; } }

		/// <summary>
		/// アイテムを所持している
		/// </summary>
		public bool HasItem { get { return this.Quantity > 0; } }

		/// <summary>
		/// アイテム販売が有効か
		/// </summary>
		/// <remarks>
		/// 拡張クラスでオーバーライドして独自の条件を追加できます
		/// </remarks>
		public virtual bool IsAvailable
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// アイテムを使用可能か
		/// </summary>
		public bool CanUseItem
		{
			get { return this.HasItem && this.IsAvailable; }
		}

		/// <summary>
		/// エナジーアイテムか
		/// </summary>
		public bool HasEnergy
		{
			get
			{
				// Needs at least one item held and a master that matches acquisition of the Energy
				// parameter. With a quantity of 0 the result is false whatever the master says.
				return HasItem && ConsumableModel.Master
					.Match(ConsumableType.Acquisition, ParameterCode.Energy)
					;
			}
		}

		/// <summary>
		/// アイテム使用に必要なエナジーが足りているか
		/// </summary>
		/// <remarks>エナジーアイテムでない場合はfalse</remarks>
		public bool HasEnergyEnough
		{
			get
			{
				// The negated less-than means the held quantity must be at least the hero's usable
				// count. Holding 3 with a usable count of 3 gives true; with a usable count of 4
				// it gives false.
				return HasEnergy
					&& !(Item.Quantity < ConsumableModel.Hero.GetUsableCount(Item))
					;
			}
		}

		/// <summary>
		/// 課金通貨で販売しているか
		/// </summary>
		public bool ForSaleByChargeCoin
		{
			get { return ConsumableModel.ForSaleBy(ParameterCode.ChargeCoin); }
		}

		/// <summary>
		/// 報奨通貨で販売しているか
		/// </summary>
		public bool ForSaleByLoyaltyPoint
		{
			get { return ConsumableModel.ForSaleBy(ParameterCode.Loyalty); }
		}

		/// <summary>
		/// アライアンスレベルの条件を満たしているか
		/// </summary>
		public bool ArrivalAllianceLevel
		{
			// Only the LackOfAllianceLevel result counts as failing. Any other buy ability,
			// including other reasons the item cannot be bought, gives true.
			get { return !(ConsumableModel.GetBuyAbility(ParameterCode.Loyalty) == BuyAbility.LackOfAllianceLevel); }
		}

		/// <summary>
		/// アライアンス必要レベル
		/// </summary>
		public int RequiredAllianceLevel
		{
			get { return ConsumableModel.RequiredAllianceLevel; }
		}

		/// <summary>
		/// 課金通貨
		/// </summary>
		public Int64 ChargeCoin
		{
			// A holder with no item gives 0 rather than null.
			get { return ConsumableModel.ChargeCoinHolder.Item?.Value ?? 0; }
		}

		/// <summary>
		/// 報奨通貨
		/// </summary>
		public Int64 LoyaltyPoint
		{
			get { return ConsumableModel.LoyaltyPointHolder.Item?.Value ?? 0; }
		}
		#endregion

		#region イベントハンドラ
		/// <summary>
		/// アイテム変更時にプロパティの更新を行う
		/// </summary>
		private void OnItemChanged(IInventoryItemChangedArg<Consumable> a)
		{
			// IsAvailable and CanUseItem are raised here because subclasses may derive them from
			// the item. HasEnergyEnough is not raised here and depends on the one-second interval.
			OnPropertyChanged(() => Quantity);
			OnPropertyChanged(() => HasItem);
			OnPropertyChanged(() => Item);
			OnPropertyChanged(() => IsAvailable);
			OnPropertyChanged(() => CanUseItem);
			OnPropertyChanged(() => HasEnergy);
		}

		private void OnChargeCoinChanged(IInventoryItemChangedArg<ParameterIndexedValue> a)
		{
			OnPropertyChanged(() => ChargeCoin);
		}

		private void OnLoyaltyPointChanged(IInventoryItemChangedArg<ParameterIndexedValue> a)
		{
			OnPropertyChanged(() => LoyaltyPoint);
		}
		#endregion
	}
}
