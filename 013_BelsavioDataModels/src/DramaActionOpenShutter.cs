/*
 * Stores an open-shutter drama action's Duration, ShutterType and Color, and exposes them by index
 * to GeneratedCommon serialization. The static constructor registers the fields at indices 0 to 2.
 * Get and Set cover all three fields, while GetNumber and SetNumber cover only indices 0 and 1,
 * carrying ShutterType as its int value.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class DramaActionOpenShutter : DramaAction, IRecordAccessor, IRecordNumberAccessor
    {
        public override DramaActionType Discriminator => DramaActionType.OpenShutter;

        public ShutterType ShutterType
        {
            get;
            set;
        }

        public Color Color
        {
            get;
            set;
        }

        public DramaActionOpenShutter()
        {
        }

        public DramaActionOpenShutter(double? duration, ShutterType shutterType, Color color)
        {
            Duration = duration;
            ShutterType = shutterType;
            Color = color;
        }

        static DramaActionOpenShutter()
        {
            // The field indices here must match the switch cases in the accessors.
            TypeRepository.Register(typeof(DramaActionOpenShutter), new MergedChildTypeInfo(typeof(DramaActionOpenShutter), new[] { new RecordFieldInfo(typeof(double?), "duration", 0, true), new RecordFieldInfo(typeof(ShutterType), "shutter_type", 1, true), new RecordFieldInfo(typeof(Color), "color", 2, false) }, -1202349874, () => new DramaActionOpenShutter(), 12, null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Duration;
                case 1: return ShutterType;
                case 2: return Color;
            }
            // Any unknown index returns null.
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (Number)Duration;
                // The enum is converted to its underlying int, so a ShutterType with value 1
                // becomes a Number built from 1.
                case 1: return (Number)(int)ShutterType;
            }
            // Color, at index 2, has no numeric case and ends here with default(Number).
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Duration = (double?)value; break;
                case 1: ShutterType = (ShutterType)value; break;
                // Color is only assignable through this boxed path, since SetNumber has no case
                // for index 2.
                case 2: Color = (Color)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: Duration = (double?)value; break;
                // Any int converts to ShutterType, including one that names no defined member.
                case 1: ShutterType = (ShutterType)(int)value; break;
            }
        }
    }
}
