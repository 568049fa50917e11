/*
 * Stores the fields of an actor-effect drama action and exposes them to GeneratedCommon
 * serialization by field index. The static constructor registers six named fields at indices 0 to
 * 5, and each of the four accessor methods switches on those same indices, so index 0 is always
 * the inherited Duration and index 5 is EmotionType. Get and Set move boxed objects. GetNumber and
 * SetNumber move the same values as Number, with enums carried as their int values.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class DramaActionEffectActor : DramaAction, IRecordAccessor, IRecordNumberAccessor
    {
        public override DramaActionType Discriminator => DramaActionType.EffectActor;

        public DramaAlignment Alignment
        {
            get;
            set;
        }

        public ActorEffectType ActorEffectType
        {
            get;
            set;
        }

        public double? Value
        {
            get;
            set;
        }

        public FacialType? FacialType
        {
            get;
            set;
        }

        public EmotionType? EmotionType
        {
            get;
            set;
        }

        public DramaActionEffectActor()
        {
        }

        /// <summary>
        /// Fills the fields in the same order as their registered indices; Duration is declared on
        /// DramaAction, not here.
        /// </summary>
        public DramaActionEffectActor(double? duration, DramaAlignment alignment, ActorEffectType actorEffectType, double? value, FacialType? facialType, EmotionType? emotionType)
        {
            Duration = duration;
            Alignment = alignment;
            ActorEffectType = actorEffectType;
            Value = value;
            FacialType = facialType;
            EmotionType = emotionType;
        }

        static DramaActionEffectActor()
        {
            // The field names and index numbers here must agree with the switch cases below, or a
            // serialized value lands in the wrong property. The lambda hands the serializer a
            // blank instance that it fills through Set or SetNumber.
            TypeRepository.Register(typeof(DramaActionEffectActor), new MergedChildTypeInfo(typeof(DramaActionEffectActor), new[] { new RecordFieldInfo(typeof(double?), "duration", 0, true), new RecordFieldInfo(typeof(DramaAlignment), "alignment", 1, true), new RecordFieldInfo(typeof(ActorEffectType), "actor_effect_type", 2, true), new RecordFieldInfo(typeof(double?), "value", 3, true), new RecordFieldInfo(typeof(FacialType?), "facial_type", 4, true), new RecordFieldInfo(typeof(EmotionType?), "emotion_type", 5, true) }, -1961801854, () => new DramaActionEffectActor(), 10, null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Duration;
                case 1: return Alignment;
                case 2: return ActorEffectType;
                case 3: return Value;
                case 4: return FacialType;
                case 5: return EmotionType;
            }
            // An index outside 0 to 5 yields null instead of throwing.
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (Number)Duration;
                case 1: return (Number)(int)Alignment;
                case 2: return (Number)(int)ActorEffectType;
                case 3: return (Number)Value;
                // Nullable enums keep null as a null int? rather than turning it into 0, so an
                // unset FacialType and a FacialType whose value is 0 stay distinct.
                case 4: return (Number)(FacialType.HasValue ? (int)FacialType : (int?)null);
                case 5: return (Number)(EmotionType.HasValue ? (int)EmotionType : (int?)null);
            }
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Duration = (double?)value; break;
                // This unboxes into a non-nullable enum, so a null value throws
                // NullReferenceException; only indices 0, 3, 4 and 5 accept null. An index with no
                // case is silently ignored.
                case 1: Alignment = (DramaAlignment)value; break;
                case 2: ActorEffectType = (ActorEffectType)value; break;
                case 3: Value = (double?)value; break;
                case 4: FacialType = (FacialType?)value; break;
                case 5: EmotionType = (EmotionType?)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: Duration = (double?)value; break;
                case 1: Alignment = (DramaAlignment)(int)value; break;
                case 2: ActorEffectType = (ActorEffectType)(int)value; break;
                case 3: Value = (double?)value; break;
                // Reading the Number as int? lets null round-trip as a null FacialType, matching
                // the conversion in GetNumber; the next case does the same for EmotionType.
                case 4: var i_FacialType = (int?)value; FacialType = i_FacialType.HasValue ? (FacialType?)i_FacialType.Value : null; break;
                case 5: var i_EmotionType = (int?)value; EmotionType = i_EmotionType.HasValue ? (EmotionType?)i_EmotionType.Value : null; break;
            }
        }
    }
}
