/*
 * Describes one talk step in a drama: the placement and size of the speaking character, placements
 * for other characters, the speaker's name and the list of messages spoken. It registers with
 * TypeRepository as a complex type with fields at indices 0 to 3. Only Alignment, which is flagged
 * true, also travels through the number accessor. The class is not a MasterRepository dependent,
 * so it passes no repository down to its DramaMessage array.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using Belsavio.DataModels;
using GeneratedCommon.Dependency;
namespace Belsavio.DataModels {
    public class DramaTalk : IRecordAccessor, IRecordNumberAccessor {
        /// <summary>表示キャラの左右の配置と大きさ</summary>
        public DramaAlignment Alignment { get; set; }
        /// <summary>その他キャラの左右の配置と大きさ</summary>
        public DramaAlignment[] OtherAlignments { get; set; }
        /// <summary>セリフを言うキャラクター名。このキャラが表示されます。</summary>
        public System.String Name { get; set; }
        /// <summary>セリフのリスト</summary>
        public DramaMessage[] Messages { get; set; }
        public DramaTalk() {
        }
        public DramaTalk(DramaAlignment alignment, DramaAlignment[] otherAlignments, System.String name, DramaMessage[] messages) {
            Alignment = alignment;
            OtherAlignments = otherAlignments;
            Name = name;
            Messages = messages;
        }
        static DramaTalk() {
            TypeRepository.Register(typeof(DramaTalk), new ComplexTypeInfo(typeof(DramaTalk), new RecordFieldInfo[] { new RecordFieldInfo(typeof(DramaAlignment), "alignment", 0, true), new RecordFieldInfo(typeof(DramaAlignment[]), "other_alignments", 1, false), new RecordFieldInfo(typeof(System.String), "name", 2, false), new RecordFieldInfo(typeof(DramaMessage[]), "messages", 3, false) }, 849319952, () => new DramaTalk()));
        }
#region IRecordAccessor
        object IRecordAccessor.Get(int index) {
            switch (index) {
            case 0: return Alignment;
            case 1: return OtherAlignments;
            case 2: return Name;
            case 3: return Messages;
            }
            return null;
        }
        Number IRecordNumberAccessor.GetNumber(int index) {
            switch (index) {
            // Alignment is not nullable, so it is cast to Int32 and then to Number, and SetNumber
            // casts back the same way. For example, an alignment with value 2 reads as Number 2,
            // and SetNumber(0, 2) sets the member with value 2. If no member has that value, an
            // unnamed enum value is stored, because C# enum casts do not check.
            case 0: return (Number)(System.Int32)Alignment;
            }
            return default(Number);
        }
        void IRecordAccessor.Set(int index, object value) {
            switch (index) {
            case 0: Alignment = (DramaAlignment)value; break;
            case 1: OtherAlignments = (DramaAlignment[])value; break;
            case 2: Name = (System.String)value; break;
            case 3: Messages = (DramaMessage[])value; break;
            }
        }
        void IRecordNumberAccessor.SetNumber(int index, Number value) {
            switch (index) {
            case 0: Alignment = (DramaAlignment)(System.Int32)value; break;
            }
        }
#endregion
    }
}
