/*
 * Stores the fields of a window-effect drama action and exposes them by field index to
 * GeneratedCommon serialization. The static constructor registers four fields at indices 0 to 3,
 * and the accessors switch on the same indices. Get and Set cover all four fields, while GetNumber
 * and SetNumber cover only indices 0, 1 and 3.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class DramaActionEffectWindow : DramaAction, IRecordAccessor, IRecordNumberAccessor
    {
        public override DramaActionType Discriminator => DramaActionType.EffectWindow;

        public DramaEffectType DramaEffectType
        {
            get;
            set;
        }

        public Color Color
        {
            get;
            set;
        }

        public double? Value
        {
            get;
            set;
        }

        public DramaActionEffectWindow()
        {
        }

        public DramaActionEffectWindow(double? duration, DramaEffectType dramaEffectType, Color color, double? value)
        {
            Duration = duration;
            DramaEffectType = dramaEffectType;
            Color = color;
            Value = value;
        }

        static DramaActionEffectWindow()
        {
            // Index numbers here must agree with the switch cases below, or values are read into
            // the wrong properties.
            TypeRepository.Register(typeof(DramaActionEffectWindow), new MergedChildTypeInfo(typeof(DramaActionEffectWindow), new[] { new RecordFieldInfo(typeof(double?), "duration", 0, true), new RecordFieldInfo(typeof(DramaEffectType), "drama_effect_type", 1, true), new RecordFieldInfo(typeof(Color), "color", 2, false), new RecordFieldInfo(typeof(double?), "value", 3, true) }, -1283603417, () => new DramaActionEffectWindow(), 21, null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Duration;
                case 1: return DramaEffectType;
                case 2: return Color;
                case 3: return Value;
            }
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (Number)Duration;
                // The enum travels as its int value, so a DramaEffectType with underlying value 2
                // becomes a Number built from 2.
                case 1: return (Number)(int)DramaEffectType;
                case 3: return (Number)Value;
            }
            // Index 2, Color, has no case here and falls through to default(Number), as does any
            // unknown index.
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Duration = (double?)value; break;
                case 1: DramaEffectType = (DramaEffectType)value; break;
                // Color can only be assigned through this boxed path, because SetNumber has no
                // case for index 2.
                case 2: Color = (Color)value; break;
                case 3: Value = (double?)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: Duration = (double?)value; break;
                // The cast goes through int to the enum, so any int is accepted, including one
                // that names no defined DramaEffectType member.
                case 1: DramaEffectType = (DramaEffectType)(int)value; break;
                case 3: Value = (double?)value; break;
            }
        }
    }
}
