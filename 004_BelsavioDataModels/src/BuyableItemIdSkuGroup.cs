/*
 * A BuyableItemId of the SkuGroup kind carrying one int Id. Its static constructor registers the
 * type with the TypeRepository, with New as the factory and "id" as field 0, which IRecordAccessor
 * reads and writes by index.
 */
using System.Linq;
using GeneratedCommon.Reflection;
using Belsavio;
using GeneratedCommon;

namespace Belsavio.DataModels
{
	public class BuyableItemIdSkuGroup : BuyableItemId, IRecordAccessor
	{
		public override BuyableItemIdType Discriminator { get { return BuyableItemIdType.SkuGroup; } }
		public int Id { get; set; }

		public BuyableItemIdSkuGroup()
		{ }

		public BuyableItemIdSkuGroup(int id)
		{
			Id = id;
		}

		public BuyableItemIdSkuGroup(BuyableItemIdSkuGroup x)
			: this(x.Id)
		{}
		

		static BuyableItemIdSkuGroup New()
		{
			return new BuyableItemIdSkuGroup();
		}

		static BuyableItemIdSkuGroup()
		{
			// Same layout as the PointShop variant, but with tag 1. Keep the two tags distinct.
			TypeRepository.Register(typeof(BuyableItemIdSkuGroup), new MergedChildTypeInfo(typeof(BuyableItemIdSkuGroup), new RecordFieldInfo[] { new RecordFieldInfo(typeof(int), "id", 0) }, 578625535, New, (int?)1, null));
		}
		/// <summary>
		/// Any index other than 0 reads as null.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			int fieldIndex = index;
			switch (fieldIndex)
			{
				case 0: return Id;
			}
			return null;
		}

		/// <summary>
		/// Only index 0 is written, and the value must be a boxed int or the unboxing cast throws;
		/// other indexes are ignored.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			int fieldIndex = index;
			switch (fieldIndex)
			{
			case 0:
					Id = (int)value;
				break;
			}
		}
	}
}
