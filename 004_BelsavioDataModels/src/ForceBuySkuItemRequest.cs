/*
 * Request record of two integers, registered with TypeRepository at field indexes 0 and 1, which
 * are the same indexes Get and Set switch on.
 */
using GeneratedCommon.Reflection;


namespace Belsavio.DataModels
{
	public class ForceBuySkuItemRequest : IRecordAccessor
	{
		public int GameSkuId { get; set; }

		public int SkuGroupId { get; set; }


		public ForceBuySkuItemRequest()
		{
		}

		public ForceBuySkuItemRequest(int gameSkuId, int skuGroupId)
		{
			GameSkuId = gameSkuId;
			SkuGroupId = skuGroupId;
		}

		public ForceBuySkuItemRequest(ForceBuySkuItemRequest x) : this(x.GameSkuId, x.SkuGroupId) { }


		static ForceBuySkuItemRequest()
		{
			TypeRepository.Register(typeof(ForceBuySkuItemRequest), new ComplexTypeInfo(typeof(ForceBuySkuItemRequest),
				new[] {
					new RecordFieldInfo(typeof(int), "game_sku_id", 0),
					new RecordFieldInfo(typeof(int), "sku_group_id", 1)
				},
				1266331867, New, null));
		}

		private static ForceBuySkuItemRequest New()
		{
			return new ForceBuySkuItemRequest();
		}


		/// <summary>
		/// Returns the value boxed, and null for unknown indexes.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch (index) {
				case 0: return GameSkuId;
				case 1: return SkuGroupId;
			}
			return null;
		}

		/// <summary>
		/// Unboxes with a direct cast, so a null or non-int value throws rather than being ignored;
		/// an index other than 0 or 1 is silently skipped.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index) {
				case 0: GameSkuId = (int)value; break;
				case 1: SkuGroupId = (int)value; break;
			}
		}
	}
}
