/*
 * ItemUseOptionUserRename carries an item master id and a Name string, registered with
 * TypeRepository at indexes 0 and 1. Get and Set reach both fields. GetNumber and SetNumber reach
 * only index 0, so Name is read and written solely as an object.
 */
namespace Belsavio.DataModels {
	public partial class ItemUseOptionUserRename : global::Belsavio.DataModels.ItemUseOption, global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor {
		public string Name { get; set; }

		public ItemUseOptionUserRename() {
		}

		public ItemUseOptionUserRename(int itemMasterId, string name) {
			ItemMasterId = itemMasterId;
			Name = name;
		}
		
		static ItemUseOptionUserRename() {
			global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(global::Belsavio.DataModels.ItemUseOptionUserRename), new global::GeneratedCommon.Reflection.MergedChildTypeInfo(typeof(global::Belsavio.DataModels.ItemUseOptionUserRename), new[] { /* RecordFields */
				new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "item_master_id", 0, true),
				new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "name", 1, false),
			}, -1466000938, () => new global::Belsavio.DataModels.ItemUseOptionUserRename(), 3, null));
		}
		
		object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index) {
			switch (index) {
				case 0: return ItemMasterId;
				case 1: return Name;
				default: return null;
			}
		}
		
		global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index) {
			switch (index) {
				// Index 1 falls through to default(Number), as does any unknown index.
				case 0: return ItemMasterId;
			}
			return default(global::GeneratedCommon.Serialization.Number);
		}
		
		void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value) {
			switch (index) {
				case 0: ItemMasterId = (int)value; break;
				// A string cast accepts null, so Set(1, null) clears Name; a non-string value
				// throws InvalidCastException.
				case 1: Name = (string)value; break;
			}
		}
		
		void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value) {
			switch (index) {
				// Index 1 is ignored here, leaving Name unchanged.
				case 0: ItemMasterId = (int)value; break;
			}
		}
	}
}
