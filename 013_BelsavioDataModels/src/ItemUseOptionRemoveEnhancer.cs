/*
 * ItemUseOptionRemoveEnhancer carries an item master id, an EquipmentId and an EnhancerId, all
 * ints. They are registered with TypeRepository as item_master_id, equipment_id and enhancer_id at
 * indexes 0 to 2. Because every field is an int, the object accessors and the numeric accessors
 * cover the same three indexes and differ only in boxing versus Number conversion.
 */
namespace Belsavio.DataModels {
	public partial class ItemUseOptionRemoveEnhancer : global::Belsavio.DataModels.ItemUseOption, global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor {
		public int EquipmentId { get; set; }
		public int EnhancerId { get; set; }

		public ItemUseOptionRemoveEnhancer() {
		}

		/// <summary>
		/// equipmentId and enhancerId are both ints taken by position, so swapping them at a call
		/// site compiles and stores them in the wrong properties.
		/// </summary>
		public ItemUseOptionRemoveEnhancer(int itemMasterId, int equipmentId, int enhancerId) {
			ItemMasterId = itemMasterId;
			EquipmentId = equipmentId;
			EnhancerId = enhancerId;
		}
		
		static ItemUseOptionRemoveEnhancer() {
			global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(global::Belsavio.DataModels.ItemUseOptionRemoveEnhancer), new global::GeneratedCommon.Reflection.MergedChildTypeInfo(typeof(global::Belsavio.DataModels.ItemUseOptionRemoveEnhancer), new[] { /* RecordFields */
				new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "item_master_id", 0, true),
				new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "equipment_id", 1, true),
				new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "enhancer_id", 2, true),
			}, 1530789499, () => new global::Belsavio.DataModels.ItemUseOptionRemoveEnhancer(), 6, null));
		}
		
		object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index) {
			switch (index) {
				case 0: return ItemMasterId;
				case 1: return EquipmentId;
				case 2: return EnhancerId;
				// Indexes outside 0 to 2 give null here and default(Number) from GetNumber; Set
				// and SetNumber ignore them.
				default: return null;
			}
		}
		
		global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index) {
			switch (index) {
				case 0: return ItemMasterId;
				case 1: return EquipmentId;
				case 2: return EnhancerId;
			}
			return default(global::GeneratedCommon.Serialization.Number);
		}
		
		void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value) {
			switch (index) {
				// Each (int) unbox needs a boxed int; null or a different boxed type throws.
				case 0: ItemMasterId = (int)value; break;
				case 1: EquipmentId = (int)value; break;
				case 2: EnhancerId = (int)value; break;
			}
		}
		
		void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value) {
			switch (index) {
				case 0: ItemMasterId = (int)value; break;
				case 1: EquipmentId = (int)value; break;
				case 2: EnhancerId = (int)value; break;
			}
		}
	}
}
