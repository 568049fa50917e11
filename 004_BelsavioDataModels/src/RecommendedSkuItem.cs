/*
 * Wraps a SkuGroup together with display data for a recommendation slot: an icon, a lottery weight
 * and a forced-pickup flag. It is registered with TypeRepository under indexes 0 to 3. Equality
 * and IIdentifiable.Id both come from SkuGroup.Id. Remaining time and expiry waiting read the
 * server clock from the SyncRepository, so that repository must be set through SetRepository
 * before either is used. SetRepository also forwards each repository to the SkuGroup.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Tasks;
using WelneLio.Inventories;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
	public class RecommendedSkuItem : IEquatable<RecommendedSkuItem>, IRecordAccessor, IIdentifiable, IDependent<MasterRepository>, IDependent<SyncRepository>
	{
		/// <summary>
		/// 残り販売時間を求める
		/// </summary>
		public TimeSpan? GetRemainderTime()
		{
			if (SkuGroup.EndDate == null)
			{
				return null;
			}

			// If EndDate is 12:00 and the server time is 11:30, the result is 30 minutes. At 12:05
			// the difference is negative and is clamped to TimeSpan.Zero.
			var remainder = SkuGroup.EndDate.Value - _inventories.Time.CurrentServerTime;
			return remainder.Ticks > 0 ? remainder : TimeSpan.Zero;
		}

		/// <summary>
		/// 期限が切れるまで待機する
		/// </summary>
		public Task AwaitExpiredDateAsync(CancellationToken ct) => SkuGroup.IsEternal() ? ct.ToTask() : SkuGroup.AwaitExpiredDate(_inventories.Time, ct);

		public bool Equals(RecommendedSkuItem other)
		{
			// A null other makes the right side null, so the result is false. This item's
			// SkuGroup, and that of a non-null other, must both be set, because Id is read without
			// a null check.
			return SkuGroup.Id == other?.SkuGroup.Id;
		}

		public SkuGroup SkuGroup { get; set; }
		public int IconImageId { get; set; }
		public int? LotteryWeight { get; set; }
		public bool? IsForcePickup { get; set; }

		public RecommendedSkuItem()
		{
		}

		public RecommendedSkuItem(SkuGroup skuGroup, int iconImageId, int? lotteryWeight, bool? isForcePickup)
		{
			if (skuGroup != null)
			{
				// The deep clone separates this item from the caller's group; a null skuGroup
				// leaves SkuGroup unset.
				SkuGroup = skuGroup.DeepClone();
			}
			IconImageId = iconImageId;
			LotteryWeight = lotteryWeight;
			IsForcePickup = isForcePickup;
		}

		public RecommendedSkuItem(RecommendedSkuItem x)
			: this(x.SkuGroup, x.IconImageId, x.LotteryWeight, x.IsForcePickup)
		{
		}

		static RecommendedSkuItem()
		{
			TypeRepository.Register(typeof(RecommendedSkuItem), new ComplexTypeInfo(typeof(RecommendedSkuItem), new[]
			{
				new RecordFieldInfo(typeof(SkuGroup), "sku_group", 0),
				new RecordFieldInfo(typeof(int), "icon_image_id", 1),
				new RecordFieldInfo(typeof(int?), "lottery_weight", 2),
				new RecordFieldInfo(typeof(bool?), "is_force_pickup", 3),
			}, 391958627, New, null));
		}

		private static RecommendedSkuItem New() => new RecommendedSkuItem();

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return SkuGroup;
				case 1: return IconImageId;
				case 2: return LotteryWeight;
				case 3: return IsForcePickup;
				default: return null;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: SkuGroup = (SkuGroup)value; break;
				case 1: IconImageId = (int)value; break;
				case 2: LotteryWeight = (int?)value; break;
				case 3: IsForcePickup = (bool?)value; break;
			}
		}

		Identity IIdentifiable.Id
		{
			get
			{
				return SkuGroup.Id;
			}
		}
		[DataMemberIgnore]
		protected MasterRepository _masters;
		[DataMemberIgnore]
		protected SyncRepository _inventories;
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (SkuGroup != null)
			{
				SkuGroup.SetRepository(repository);
			}
		}
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			// GetRemainderTime and AwaitExpiredDateAsync take their server clock from this field.
			_inventories = repository;
			if (SkuGroup != null)
			{
				SkuGroup.SetRepository(repository);
			}
		}
	}
}
