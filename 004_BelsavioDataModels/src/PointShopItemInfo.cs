/*
 * Describes one point-shop entry: its reward, price list, purchase cap, category and sales period,
 * and derives time-limited state from that period. The main constructor deep-clones reward, prices
 * and period, so copies share none of these with their source. The MasterRepository passed to
 * SetRepository goes on to Reward, and the SyncRepository goes on to Period. QuantityInInventory,
 * RemainderTime, Expired, AwaitExpiredDate and ValiantRepository all read _inventories, so the
 * sync repository must be set before any of them is used. Only a SalesPeriodLimited period can
 * make the item expire.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Tasks;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public class PointShopItemInfo : IExpiration, IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
	{
		protected MasterRepository _masters;
		protected SyncRepository _inventories;

		public int Order { get; set; }
		public string Description { get; set; }
		public RewardPlan Reward { get; set; }
		public long? MaxQuantity { get; set; }
		/// <summary>
		/// Internal; outside callers see prices through ActualPrices.
		/// </summary>
		internal ParameterIndexedValue[] Prices { get; set; }
		public bool IsResetPurchaseCount { get; set; }
		public PointShopCategoryType Category { get; set; }
		public SalesPeriod Period { get; set; }
		public bool CanBuyMultiple { get; set; }

		public PointShopItemInfo()
		{
		}

		public PointShopItemInfo(
			int order,
			string description,
			RewardPlan reward,
			long? maxQuantity,
			IEnumerable<ParameterIndexedValue> prices,
			bool isResetPurchaseCount,
			PointShopCategoryType category,
			SalesPeriod period,
			bool canBuyMultiple)
		{
			Order = order;
			Description = description;
			// A null reward, price list or period stays null instead of being cloned.
			if (reward != null)
				Reward = reward.DeepClone();
			MaxQuantity = maxQuantity;
			if (prices != null)
				Prices = prices.Select(a => a.DeepClone()).ToArray();
			IsResetPurchaseCount = isResetPurchaseCount;
			Category = category;
			if (period != null)
				Period = period.DeepClone();
			CanBuyMultiple = canBuyMultiple;
		}

		/// <summary>
		/// The source's nested objects are passed on as they are; the main constructor clones them.
		/// </summary>
		public PointShopItemInfo(PointShopItemInfo x) : this(
			x.Order,
			x.Description,
			x.Reward,
			x.MaxQuantity,
			x.Prices,
			x.IsResetPurchaseCount,
			x.Category,
			x.Period,
			x.CanBuyMultiple)
		{
		}

		static PointShopItemInfo()
		{
			TypeRepository.Register(typeof(PointShopItemInfo), new ComplexTypeInfo(typeof(PointShopItemInfo), new[]
			{
				new RecordFieldInfo(typeof(int), "order", 0),
				new RecordFieldInfo(typeof(string), "description", 1),
				new RecordFieldInfo(typeof(RewardPlan), "reward", 2),
				new RecordFieldInfo(typeof(long?), "max_quantity", 3),
				new RecordFieldInfo(typeof(ParameterIndexedValue[]), "prices", 4),
				new RecordFieldInfo(typeof(bool), "is_reset_purchase_count", 5),
				new RecordFieldInfo(typeof(PointShopCategoryType), "category", 6),
				new RecordFieldInfo(typeof(SalesPeriod), "period", 7),
				new RecordFieldInfo(typeof(bool), "can_buy_multiple", 8),
			}, -624164903, New, (Func<object, IRecordAccessor>)null));
		}

		private static PointShopItemInfo New() => new PointShopItemInfo();

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Order;
				case 1: return Description;
				case 2: return Reward;
				case 3: return MaxQuantity;
				case 4: return Prices;
				case 5: return IsResetPurchaseCount;
				case 6: return Category;
				case 7: return Period;
				case 8: return CanBuyMultiple;
				default: return null;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Order = (int)value; break;
				case 1: Description = (string)value; break;
				case 2: Reward = (RewardPlan)value; break;
				case 3: MaxQuantity = (long?)value; break;
				case 4: Prices = (ParameterIndexedValue[])value; break;
				case 5: IsResetPurchaseCount = (bool)value; break;
				case 6: Category = (PointShopCategoryType)value; break;
				case 7: Period = (SalesPeriod)value; break;
				case 8: CanBuyMultiple = (bool)value; break;
			}
		}

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			// Reward gets the repository only if it is already set, so this must run after the
			// record fields are filled; a Reward assigned later is left without one.
			if (Reward != null)
				Reward.SetRepository(repository);
		}

		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if (Period != null)
				Period.SetRepository(repository);
		}

		/// <summary>
		/// Throws if Reward is null or the sync repository has not been set.
		/// </summary>
		public INotifyItemChangedItem<long> QuantityInInventory => Reward.QuantityInInventory(_inventories);

		/// <summary>
		/// Entries whose Value is zero or negative are left out, so a zero price never counts as a
		/// cost.
		/// </summary>
		public IEnumerable<ParameterIndexedValue> ActualPrices => Prices.EmptyIfNull().Where(x => x.Value > 0);

		public TimeSpan? RemainderTime
		{
			get
			{
				var period = GetPeriod();
				if (period == null)
					return null;
				var diff = period.End - _inventories.Time.CurrentServerTime;
				// Clamped at zero once the end has passed; e.g. end 10:00 and server time 10:05
				// give zero, not minus five minutes. Without a limited period the result is null.
				return TimeSpan.Zero < diff ? diff : TimeSpan.Zero;
			}
		}

		/// <summary>
		/// Null when Period is not a SalesPeriodLimited or when GetNextPeriod returns null.
		/// </summary>
		private Period GetPeriod() =>
			(Period as SalesPeriodLimited)?.GetNextPeriod();

		#region IExpiration

		public bool Expired
		{
			get
			{
				var period = GetPeriod();
				if (period == null)
					return false;
				// The end time counts as expired: at exactly period.End this returns true.
				return period.End <= _inventories.Time.CurrentServerTime;
			}
		}

		public async Task AwaitExpiredDate(CancellationToken ct)
		{
			var period = GetPeriod();
			if (period != null)
				await _inventories.Time.AwaitFor(period.End, ct);
			else
				await ct.ToTaskWithCanceled();
		}

		/// <summary>
		/// Eternal stands in for no expiry when there is no limited period.
		/// </summary>
		DateTimeOffset IExpiration.ExpiredDate => GetPeriod()?.End ?? ExpirationExtensions.Eternal;

		#endregion

		public ValiantRepository ValiantRepository => _inventories.ValiantRepository;
	}
}
