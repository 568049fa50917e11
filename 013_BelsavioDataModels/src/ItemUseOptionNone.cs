/*
 * ItemUseOptionNone adds no fields of its own, so its record layout is just item_master_id at
 * index 0. The static constructor registers that layout with TypeRepository along with a factory
 * that calls the parameterless constructor.
 */
namespace Belsavio.DataModels {
	public partial class ItemUseOptionNone : global::Belsavio.DataModels.ItemUseOption, global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor {

		public ItemUseOptionNone() {
		}

		public ItemUseOptionNone(int itemMasterId) {
			ItemMasterId = itemMasterId;
		}
		
		static ItemUseOptionNone() {
			global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(global::Belsavio.DataModels.ItemUseOptionNone), new global::GeneratedCommon.Reflection.MergedChildTypeInfo(typeof(global::Belsavio.DataModels.ItemUseOptionNone), new[] { /* RecordFields */
				new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "item_master_id", 0, true),
			}, -1812654099, () => new global::Belsavio.DataModels.ItemUseOptionNone(), 1, null));
		}
		
		object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index) {
			switch (index) {
				case 0: return ItemMasterId;
				// Any index other than 0 yields null here, default(Number) from GetNumber, and no
				// change from Set or SetNumber.
				default: return null;
			}
		}
		
		global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index) {
			switch (index) {
				case 0: return ItemMasterId;
			}
			return default(global::GeneratedCommon.Serialization.Number);
		}
		
		void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value) {
			switch (index) {
				// The (int) unbox means value must be a boxed int; null or another boxed type
				// throws.
				case 0: ItemMasterId = (int)value; break;
			}
		}
		
		void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value) {
			switch (index) {
				case 0: ItemMasterId = (int)value; break;
			}
		}
	}
}
