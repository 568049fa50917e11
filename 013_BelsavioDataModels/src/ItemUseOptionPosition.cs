/*
 * ItemUseOptionPosition carries an item master id, an optional WorldId and a PositionIndex,
 * registered with TypeRepository at indexes 0 to 2 with a factory that uses the parameterless
 * constructor. Get and Set exchange these fields as objects, and GetNumber and SetNumber exchange
 * them as Number values. PositionIndex goes through int in both directions.
 */
namespace Belsavio.DataModels {
	public partial class ItemUseOptionPosition : global::Belsavio.DataModels.ItemUseOption, global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor {
		public int? WorldId { get; set; }
		public PositionIndex Position { get; set; }

		public ItemUseOptionPosition() {
		}

		public ItemUseOptionPosition(int itemMasterId, int? worldId, PositionIndex position) {
			ItemMasterId = itemMasterId;
			WorldId = worldId;
			Position = position;
		}
		
		static ItemUseOptionPosition() {
			global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(global::Belsavio.DataModels.ItemUseOptionPosition), new global::GeneratedCommon.Reflection.MergedChildTypeInfo(typeof(global::Belsavio.DataModels.ItemUseOptionPosition), new[] { /* RecordFields */
				new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "item_master_id", 0, true),
				new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int?), "world_id", 1, true),
				new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(PositionIndex), "position", 2, true),
			}, 394225743, () => new global::Belsavio.DataModels.ItemUseOptionPosition(), 2, null));
		}
		
		object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index) {
			switch (index) {
				case 0: return ItemMasterId;
				// An unset WorldId boxes to a null reference, not to 0.
				case 1: return WorldId;
				case 2: return Position;
				default: return null;
			}
		}
		
		global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index) {
			switch (index) {
				case 0: return ItemMasterId;
				// WorldId is handed over as int?, so an unset world id reaches Number without
				// being replaced by 0 here.
				case 1: return (int?)WorldId;
				case 2: return (int)Position;
			}
			return default(global::GeneratedCommon.Serialization.Number);
		}
		
		void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value) {
			switch (index) {
				case 0: ItemMasterId = (int)value; break;
				// Unboxing to int? accepts null, which clears WorldId, as well as a boxed int.
				case 1: WorldId = (int?)value; break;
				case 2: Position = (PositionIndex)value; break;
			}
		}
		
		void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value) {
			switch (index) {
				case 0: ItemMasterId = (int)value; break;
				case 1: WorldId = (int?)value; break;
				// Position is rebuilt from the Number's int value, mirroring the (int)Position in
				// GetNumber.
				case 2: Position = (PositionIndex)(int)value; break;
			}
		}
	}
}
