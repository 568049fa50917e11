/*
 * Identifies a buyable item from the point shop by an integer Id, and registers that single field
 * with TypeRepository so the record machinery can create, read and write it by index.
 */
using System.Linq;
using GeneratedCommon.Reflection;
using Belsavio;
using GeneratedCommon;

namespace Belsavio.DataModels
{
	public class BuyableItemIdPointShop : BuyableItemId, IRecordAccessor
	{
		public override BuyableItemIdType Discriminator { get { return BuyableItemIdType.PointShop; } }
		public int Id { get; set; }

		public BuyableItemIdPointShop()
		{ }

		public BuyableItemIdPointShop(int id)
		{
			Id = id;
		}

		public BuyableItemIdPointShop(BuyableItemIdPointShop x)
			: this(x.Id)
		{}
		

		static BuyableItemIdPointShop New()
		{
			return new BuyableItemIdPointShop();
		}

		static BuyableItemIdPointShop()
		{
			// Index 0 here is the index that Get and Set switch on, so adding a field means adding
			// it to this table and to both switches.
			TypeRepository.Register(typeof(BuyableItemIdPointShop), new MergedChildTypeInfo(typeof(BuyableItemIdPointShop), new RecordFieldInfo[] { new RecordFieldInfo(typeof(int), "id", 0) }, -56368216, New, (int?)2, null));
		}
		object IRecordAccessor.Get(int index)
		{
			int fieldIndex = index;
			switch (fieldIndex)
			{
				case 0: return Id;
			}
			return null;
		}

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
