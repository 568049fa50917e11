/*
 * ItemUseOptionValiant pairs an item master id with ValiantId, whose property is declared in the
 * other partial declaration of this class. Both are registered with TypeRepository as
 * item_master_id and valiant_id at indexes 0 and 1. The object and numeric accessors cover the
 * same two indexes.
 */
namespace Belsavio.DataModels {
	public partial class ItemUseOptionValiant : global::Belsavio.DataModels.ItemUseOption, global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor {

		public ItemUseOptionValiant() {
		}

		public ItemUseOptionValiant(int itemMasterId, int valiantId) {
			ItemMasterId = itemMasterId;
			ValiantId = valiantId;
		}
		
		/// <summary>
		/// Runs once before the type's first use; until then this code has added no TypeRepository
		/// entry for ItemUseOptionValiant.
		/// </summary>
		static ItemUseOptionValiant() {
			global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(global::Belsavio.DataModels.ItemUseOptionValiant), new global::GeneratedCommon.Reflection.MergedChildTypeInfo(typeof(global::Belsavio.DataModels.ItemUseOptionValiant), new[] { /* RecordFields */
				new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "item_master_id", 0, true),
				new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "valiant_id", 1, true),
			}, 142238270, () => new global::Belsavio.DataModels.ItemUseOptionValiant(), 7, null));
		}
		
		object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index) {
			switch (index) {
				case 0: return ItemMasterId;
				case 1: return ValiantId;
				// Indexes other than 0 and 1 yield null here, default(Number) in GetNumber, and no
				// change in Set or SetNumber.
				default: return null;
			}
		}
		
		global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index) {
			switch (index) {
				case 0: return ItemMasterId;
				case 1: return ValiantId;
			}
			return default(global::GeneratedCommon.Serialization.Number);
		}
		
		void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value) {
			switch (index) {
				// value must be a boxed int; null or another boxed type makes the unbox throw.
				case 0: ItemMasterId = (int)value; break;
				case 1: ValiantId = (int)value; break;
			}
		}
		
		void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value) {
			switch (index) {
				case 0: ItemMasterId = (int)value; break;
				case 1: ValiantId = (int)value; break;
			}
		}
	}
}
