/*
 * Describes a sale group of SKU items with an optional sale window, a remaining count and a
 * banner, registered with TypeRepository under indexes 0 to 7. Availability, expiry and
 * remaining-time checks compare BeginDate and EndDate with the server time from the
 * SyncRepository, so that repository must be set through SetRepository first. A missing EndDate
 * means the group never ends, both for IExpiration and for RemainderTime. The MasterRepository is
 * passed down to the items, while the SyncRepository stays with the group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
	public class SkuGroup : IExpiration, IRecordAccessor, IIdentifiable, IDependent<MasterRepository>, IDependent<SyncRepository>
	{
		/// <summary>
		/// A null EndDate maps to ExpirationExtensions.Eternal, so expiry code treats an open-ended
		/// sale as never expiring.
		/// </summary>
		DateTimeOffset IExpiration.ExpiredDate => EndDate ?? ExpirationExtensions.Eternal;

		/// <summary>
		/// 購入可能かどうか
		/// </summary>
		public bool IsAvailable
		{
			get
			{
				var now = _inventories.Time.CurrentServerTime;
				// The sale window includes its start and excludes its end. With BeginDate 10:00
				// and EndDate 12:00, the group is available at 10:00 and not at 12:00. A null
				// bound leaves that side open.
				if (BeginDate != null && now < BeginDate)
				{
					// 販売開始前
					return false;
				}

				if (EndDate != null && now >= EndDate)
				{
					// 販売終了
					return false;
				}

				return true;
			}
		}

		/// <summary>
		/// すでに期限切れになっているかどうかを判定する
		/// </summary>
		public bool IsExpired => ExpirationExtensions.IsExpired(this, _inventories.Time.CurrentServerTime);

		/// <summary>
		/// 残り販売時間を求める
		/// </summary>
		public TimeSpan? RemainderTime
		{
			get
			{
				if (EndDate == null)
				{
					return null;
				}

				// Once EndDate has passed, the result is TimeSpan.Zero rather than a negative
				// span.
				var remainder = EndDate.Value - _inventories.Time.CurrentServerTime;
				return remainder.Ticks > 0 ? remainder : TimeSpan.Zero;
			}
		}

		public int Id { get; set; }
		public int Order { get; set; }
		public DateTimeOffset? BeginDate { get; set; }
		public DateTimeOffset? EndDate { get; set; }
		public int? RemainingCount { get; set; }
		public bool? IsRecommended { get; set; }
		public int BannerImageId { get; set; }
		public SkuItemMaster[] Items { get; set; }

		public SkuGroup()
		{
		}

		public SkuGroup(int id, int order, DateTimeOffset? beginDate, DateTimeOffset? endDate, int? remainingCount, bool? isRecommended, int bannerImageId, IEnumerable<SkuItemMaster> items)
		{
			Id = id;
			Order = order;
			BeginDate = beginDate;
			EndDate = endDate;
			RemainingCount = remainingCount;
			IsRecommended = isRecommended;
			BannerImageId = bannerImageId;
			if (items != null)
			{
				// Each item is deep-cloned so the group holds its own SkuItemMaster instances; a
				// null items argument leaves Items null.
				Items = items.Select(item => item.DeepClone()).ToArray();
			}
		}

		public SkuGroup(SkuGroup x)
			: this(x.Id, x.Order, x.BeginDate, x.EndDate, x.RemainingCount, x.IsRecommended, x.BannerImageId, x.Items)
		{
		}

		static SkuGroup()
		{
			TypeRepository.Register(typeof(SkuGroup), new ComplexTypeInfo(typeof(SkuGroup), new[]
			{
				new RecordFieldInfo(typeof(int), "id", 0),
				new RecordFieldInfo(typeof(int), "order", 1),
				new RecordFieldInfo(typeof(DateTimeOffset?), "begin_date", 2),
				new RecordFieldInfo(typeof(DateTimeOffset?), "end_date", 3),
				new RecordFieldInfo(typeof(int?), "remaining_count", 4),
				new RecordFieldInfo(typeof(bool?), "is_recommended", 5),
				new RecordFieldInfo(typeof(int), "banner_image_id", 6),
				new RecordFieldInfo(typeof(SkuItemMaster[]), "items", 7),
			}, -1496113040, New, null));
		}

		private static SkuGroup New() => new SkuGroup();

		/// <summary>
		/// Indexes follow the registration order in the static constructor; any other index yields
		/// null.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Id;
				case 1: return Order;
				case 2: return BeginDate;
				case 3: return EndDate;
				case 4: return RemainingCount;
				case 5: return IsRecommended;
				case 6: return BannerImageId;
				case 7: return Items;
				default: return null;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Id = (int)value; break;
				case 1: Order = (int)value; break;
				case 2: BeginDate = (DateTimeOffset?)value; break;
				case 3: EndDate = (DateTimeOffset?)value; break;
				case 4: RemainingCount = (int?)value; break;
				case 5: IsRecommended = (bool?)value; break;
				case 6: BannerImageId = (int)value; break;
				case 7: Items = (SkuItemMaster[])value; break;
			}
		}

		Identity IIdentifiable.Id
		{
			get
			{
				return Id;
			}
		}
		[DataMemberIgnore]
		protected MasterRepository _masters;
		[DataMemberIgnore]
		protected SyncRepository _inventories;
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (Items != null)
			{
				// Passes the master repository on to the items array.
				Items.SetRepository(repository);
			}
		}
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			// The items do not receive this repository; only this group's time checks use it.
			_inventories = repository;
		}
	}
}
