/*
 * Stores the fields of a hide-actor drama action and exposes them by field index to
 * GeneratedCommon serialization. The static constructor registers duration, alignment and
 * appearance_type at indices 0 to 2. The boxed accessors, Get and Set, and the numeric ones,
 * GetNumber and SetNumber, switch on those same indices. Enums travel through Number as int
 * values.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class DramaActionHideActor : DramaAction, IRecordAccessor, IRecordNumberAccessor
    {
        public override DramaActionType Discriminator => DramaActionType.HideActor;

        public DramaAlignment Alignment
        {
            get;
            set;
        }

        public DramaAppearanceType? AppearanceType
        {
            get;
            set;
        }

        public DramaActionHideActor()
        {
        }

        public DramaActionHideActor(double? duration, DramaAlignment alignment, DramaAppearanceType? appearanceType)
        {
            Duration = duration;
            Alignment = alignment;
            AppearanceType = appearanceType;
        }

        static DramaActionHideActor()
        {
            // The order of these three fields must match the switch cases in all four accessors.
            TypeRepository.Register(typeof(DramaActionHideActor), new MergedChildTypeInfo(typeof(DramaActionHideActor), new[] { new RecordFieldInfo(typeof(double?), "duration", 0, true), new RecordFieldInfo(typeof(DramaAlignment), "alignment", 1, true), new RecordFieldInfo(typeof(DramaAppearanceType?), "appearance_type", 2, true) }, -1864616599, () => new DramaActionHideActor(), 2, null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Duration;
                case 1: return Alignment;
                case 2: return AppearanceType;
            }
            // Any index other than 0, 1 or 2 returns null.
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (Number)Duration;
                case 1: return (Number)(int)Alignment;
                // A null AppearanceType stays null as an int? rather than becoming 0.
                case 2: return (Number)(AppearanceType.HasValue ? (int)AppearanceType : (int?)null);
            }
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Duration = (double?)value; break;
                // Alignment is non-nullable, so unboxing a null value here throws
                // NullReferenceException.
                case 1: Alignment = (DramaAlignment)value; break;
                case 2: AppearanceType = (DramaAppearanceType?)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: Duration = (double?)value; break;
                case 1: Alignment = (DramaAlignment)(int)value; break;
                // The Number is read as int? so a null round-trips to a null AppearanceType, while
                // a value converts back through int.
                case 2: var i_AppearanceType = (int?)value; AppearanceType = i_AppearanceType.HasValue ? (DramaAppearanceType?)i_AppearanceType.Value : null; break;
            }
        }
    }
}
