/*
 * Describes a drama focus aimed at a named UI element, holding a position offset and the UI name.
 * It registers with TypeRepository as a merged child type of DramaFocus, so records can be created
 * and then filled by field index. Index 0 maps to Offset and index 1 to UIName, in the registered
 * field list and in both accessors.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using Belsavio.DataModels;
namespace Belsavio.DataModels {
    public class DramaFocusUI : DramaFocus, IRecordAccessor, IRecordNumberAccessor {
        public override DramaFocusType Discriminator { get { return DramaFocusType.UI; } }
        /// <summary>UIの名前</summary>
        public System.String UIName { get; set; }
        public DramaFocusUI() {
        }
        public DramaFocusUI(Position offset, System.String uIName) {
            Offset = offset;
            UIName = uIName;
        }
        static DramaFocusUI() {
            // Neither field is flagged true in its RecordFieldInfo, so the number accessors below
            // have no cases.
            TypeRepository.Register(typeof(DramaFocusUI), new MergedChildTypeInfo(typeof(DramaFocusUI), new RecordFieldInfo[] { new RecordFieldInfo(typeof(Position), "offset", 0, false), new RecordFieldInfo(typeof(System.String), "u_i_name", 1, false) }, 1185921789, () => new DramaFocusUI(), 1));
        }
#region IRecordAccessor
        object IRecordAccessor.Get(int index) {
            switch (index) {
            case 0: return Offset;
            case 1: return UIName;
            }
            // Any index other than 0 or 1 reads as null and is ignored by Set.
            return null;
        }
        Number IRecordNumberAccessor.GetNumber(int index) {
            switch (index) {
            }
            return default(Number);
        }
        void IRecordAccessor.Set(int index, object value) {
            switch (index) {
            case 0: Offset = (Position)value; break;
            case 1: UIName = (System.String)value; break;
            }
        }
        void IRecordNumberAccessor.SetNumber(int index, Number value) {
            switch (index) {
            }
        }
#endregion
    }
}
