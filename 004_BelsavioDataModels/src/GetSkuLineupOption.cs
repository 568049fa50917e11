/*
 * Holds a request option made of a set of SKU group ids and a flag. It registers its two fields
 * with TypeRepository, so generic record code can create it through New and read or write each
 * field by index through Get and Set.
 */
using System.Linq;
using GeneratedCommon.Reflection;
using GeneratedCommon;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public class GetSkuLineupOption : IRecordAccessor
	{
		public int[] SkuGroupIds { get; set; }

		public bool IgnoreSalesPeriod { get; set; }

	
		public GetSkuLineupOption() {}


		public GetSkuLineupOption(System.Collections.Generic.IEnumerable<int> skuGroupIds, bool ignoreSalesPeriod)
		{
			// A null sequence leaves SkuGroupIds null. Otherwise ToArray makes a new array, so
			// later changes to the caller's collection do not show here.
			if (skuGroupIds != null) SkuGroupIds = skuGroupIds.ToArray();
			IgnoreSalesPeriod = ignoreSalesPeriod;
		}


		public GetSkuLineupOption(GetSkuLineupOption x)
			: this(
				x.SkuGroupIds,
				x.IgnoreSalesPeriod) {}


		static GetSkuLineupOption()
		{
			TypeRepository.Register(typeof(GetSkuLineupOption), new ComplexTypeInfo(typeof(GetSkuLineupOption), new[]{new RecordFieldInfo(typeof(int[]), "sku_group_ids", 0), new RecordFieldInfo(typeof(bool), "ignore_sales_period", 1)}, -781321899, New, null));
		}


		private static GetSkuLineupOption New()
		{
			return new GetSkuLineupOption();
		}


		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case (int)0:
					return SkuGroupIds;
				case (int)1:
					return IgnoreSalesPeriod;
			}
			return null;
		}


		 void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case (int)0:
					SkuGroupIds = (int[])value;
					break;
				case (int)1:
					IgnoreSalesPeriod = (bool)value;
					break;
			}
		}
	}
}
