/*
 * ItemUseOptionPlatformInfo carries an item master id, a ClientPlatformType and a language code,
 * registered with TypeRepository at indexes 0 to 2. The object accessors Get and Set cover all
 * three fields. The numeric accessors GetNumber and SetNumber cover only indexes 0 and 1, because
 * the string at index 2 has no numeric form. Its registration entry is the only one here passing
 * false as the last argument.
 */
namespace Belsavio.DataModels {
	public partial class ItemUseOptionPlatformInfo : global::Belsavio.DataModels.ItemUseOption, global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor {
		public ClientPlatformType ClientPlatform { get; set; }
		public string LanguageCode { get; set; }

		public ItemUseOptionPlatformInfo() {
		}

		public ItemUseOptionPlatformInfo(int itemMasterId, ClientPlatformType clientPlatform, string languageCode) {
			ItemMasterId = itemMasterId;
			ClientPlatform = clientPlatform;
			LanguageCode = languageCode;
		}
		
		static ItemUseOptionPlatformInfo() {
			global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(global::Belsavio.DataModels.ItemUseOptionPlatformInfo), new global::GeneratedCommon.Reflection.MergedChildTypeInfo(typeof(global::Belsavio.DataModels.ItemUseOptionPlatformInfo), new[] { /* RecordFields */
				new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "item_master_id", 0, true),
				new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(ClientPlatformType), "client_platform", 1, true),
				new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "language_code", 2, false),
			}, 1464964284, () => new global::Belsavio.DataModels.ItemUseOptionPlatformInfo(), 10, null));
		}
		
		object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index) {
			switch (index) {
				case 0: return ItemMasterId;
				case 1: return ClientPlatform;
				case 2: return LanguageCode;
				default: return null;
			}
		}
		
		global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index) {
			switch (index) {
				case 0: return ItemMasterId;
				// ClientPlatform travels as an int: a value that casts to 3 becomes Number 3, and
				// SetNumber rebuilds it with (ClientPlatformType)(int).
				case 1: return (int)ClientPlatform;
			}
			// Index 2, LanguageCode, falls through to default(Number) like any unknown index.
			return default(global::GeneratedCommon.Serialization.Number);
		}
		
		void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value) {
			switch (index) {
				case 0: ItemMasterId = (int)value; break;
				case 1: ClientPlatform = (ClientPlatformType)value; break;
				case 2: LanguageCode = (string)value; break;
			}
		}
		
		void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value) {
			switch (index) {
				case 0: ItemMasterId = (int)value; break;
				// Index 2 is ignored here, so LanguageCode can only be written through Set.
				case 1: ClientPlatform = (ClientPlatformType)(int)value; break;
			}
		}
	}
}
