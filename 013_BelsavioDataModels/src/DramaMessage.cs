/*
 * Holds one line of drama dialogue: the speaking character, an optional font size, an optional
 * wait before moving on, the text, and optional facial and emotion types. It registers with
 * TypeRepository as a complex type whose six fields are addressed by index 0 to 5, in the same
 * order as the properties. The two strings pass only through the object accessor. The four
 * nullable fields are flagged true and also pass through the number accessor, so a numeric reader
 * can handle every field that is not a string.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using Belsavio.DataModels;
namespace Belsavio.DataModels {
    public class DramaMessage : IRecordAccessor, IRecordNumberAccessor {
        /// <summary>セリフを喋るキャラクター</summary>
        public System.String VoiceName { get; set; }
        /// <summary>表示する文字の大きさ 通常とバトルメッセージ用の２種類で管理する</summary>
        public FontSizeType? FontSize { get; set; }
        /// <summary>次のメッセージに進むまでの待機時間(秒) nullは入力待ち</summary>
        public System.Double? WaitSeconds { get; set; }
        /// <summary>セリフ本文</summary>
        public System.String Message { get; set; }
        public FacialType? FacialType { get; set; }
        public EmotionType? EmotionType { get; set; }
        public DramaMessage() {
        }
        public DramaMessage(System.String voiceName, FontSizeType? fontSize, System.Double? waitSeconds, System.String message, FacialType? facialType, EmotionType? emotionType) {
            VoiceName = voiceName;
            FontSize = fontSize;
            WaitSeconds = waitSeconds;
            Message = message;
            FacialType = facialType;
            EmotionType = emotionType;
        }
        static DramaMessage() {
            TypeRepository.Register(typeof(DramaMessage), new ComplexTypeInfo(typeof(DramaMessage), new RecordFieldInfo[] { new RecordFieldInfo(typeof(System.String), "voice_name", 0, false), new RecordFieldInfo(typeof(FontSizeType?), "font_size", 1, true), new RecordFieldInfo(typeof(System.Double?), "wait_seconds", 2, true), new RecordFieldInfo(typeof(System.String), "message", 3, false), new RecordFieldInfo(typeof(FacialType?), "facial_type", 4, true), new RecordFieldInfo(typeof(EmotionType?), "emotion_type", 5, true) }, 965792867, () => new DramaMessage()));
        }
#region IRecordAccessor
        object IRecordAccessor.Get(int index) {
            switch (index) {
            case 0: return VoiceName;
            case 1: return FontSize;
            case 2: return WaitSeconds;
            case 3: return Message;
            case 4: return FacialType;
            case 5: return EmotionType;
            }
            return null;
        }
        Number IRecordNumberAccessor.GetNumber(int index) {
            switch (index) {
            // Nullable enums are cast to int? before becoming a Number, and SetNumber reverses the
            // same two casts. For example, an EmotionType whose underlying value is 3 comes out of
            // GetNumber(5) as Number 3, and SetNumber(5, 3) restores that member.
            case 1: return (Number)(System.Int32?)FontSize;
            // WaitSeconds is a double? and converts to and from Number directly, without the int?
            // step.
            case 2: return WaitSeconds;
            case 4: return (Number)(System.Int32?)FacialType;
            case 5: return (Number)(System.Int32?)EmotionType;
            }
            return default(Number);
        }
        void IRecordAccessor.Set(int index, object value) {
            switch (index) {
            case 0: VoiceName = (System.String)value; break;
            case 1: FontSize = (FontSizeType?)value; break;
            case 2: WaitSeconds = (System.Double?)value; break;
            case 3: Message = (System.String)value; break;
            case 4: FacialType = (FacialType?)value; break;
            case 5: EmotionType = (EmotionType?)value; break;
            }
        }
        /// <summary>
        /// SetNumber only handles indices 1, 2, 4 and 5; a Number sent to a string field is
        /// dropped.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value) {
            switch (index) {
            case 1: FontSize = (FontSizeType?)(System.Int32?)value; break;
            case 2: WaitSeconds = value; break;
            case 4: FacialType = (FacialType?)(System.Int32?)value; break;
            case 5: EmotionType = (EmotionType?)(System.Int32?)value; break;
            }
        }
#endregion
    }
}
