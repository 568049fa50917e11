/*
 * Models a point-shop entry made of a master id, its info and an optional quantity, registered
 * with TypeRepository under field indexes 0 to 2 that Get and Set mirror. The constructors
 * deep-clone the info. Each SetRepository stores its repository and passes it on to the info when
 * one is present. CompareTo sorts by descending Order, then by descending MasterId.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
	public class PointShopItem : IComparable<PointShopItem>, IRecordAccessor, IIdentifiable, IDependent<MasterRepository>, IDependent<SyncRepository>
	{
		public int CompareTo(PointShopItem other)
		{
			// Subtracting this item's value from the other's gives descending order: if the other
			// has Order 5 and this one Order 2, the result is 3, so this item sorts after it. Ties
			// fall through to the MasterId step.
			var order = other.Info.Order - Info.Order;
			if (order != 0)
			{
				return order;
			}

			return other.MasterId - MasterId;
		}

		public int MasterId { get; set; }
		public PointShopItemInfo Info { get; set; }
		public long? Quantity { get; set; }

		public PointShopItem()
		{
		}

		public PointShopItem(int masterId, PointShopItemInfo info, long? quantity)
		{
			MasterId = masterId;
			if (info != null)
			{
				// Cloning keeps later edits to the caller's info from reaching this item; a null
				// info leaves Info null.
				Info = info.DeepClone();
			}
			Quantity = quantity;
		}

		public PointShopItem(PointShopItem x)
			: this(x.MasterId, x.Info, x.Quantity)
		{
		}

		static PointShopItem()
		{
			TypeRepository.Register(typeof(PointShopItem), new ComplexTypeInfo(typeof(PointShopItem), new[]
			{
				new RecordFieldInfo(typeof(int), "master_id", 0),
				new RecordFieldInfo(typeof(PointShopItemInfo), "info", 1),
				new RecordFieldInfo(typeof(long?), "quantity", 2),
			}, -1206694594, New, null));
		}

		private static PointShopItem New() => new PointShopItem();

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return MasterId;
				case 1: return Info;
				case 2: return Quantity;
				default: return null;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: MasterId = (int)value; break;
				case 1: Info = (PointShopItemInfo)value; break;
				case 2: Quantity = (long?)value; break;
			}
		}

		Identity IIdentifiable.Id
		{
			get
			{
				return MasterId;
			}
		}
		[DataMemberIgnore]
		protected MasterRepository _masters;
		[DataMemberIgnore]
		protected SyncRepository _inventories;
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (Info != null)
			{
				Info.SetRepository(repository);
			}
		}
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if (Info != null)
			{
				Info.SetRepository(repository);
			}
		}

		/// <summary>
		/// The reward, when it depends on a hero (or a hero's skin) the player must hold; else null.
		/// </summary>
		public IValiantDependency ValiantDependency => Info.Reward as IValiantDependency;
	}
}
