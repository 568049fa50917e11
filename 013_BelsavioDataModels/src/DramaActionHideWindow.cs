/*
 * Holds a hide-window drama action, whose only data is the inherited Duration, and exposes it as
 * index 0 to GeneratedCommon serialization. The static constructor registers that one field, and
 * all four accessors handle only index 0.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class DramaActionHideWindow : DramaAction, IRecordAccessor, IRecordNumberAccessor
    {
        public override DramaActionType Discriminator => DramaActionType.HideWindow;

        public DramaActionHideWindow()
        {
        }

        public DramaActionHideWindow(double? duration)
        {
            Duration = duration;
        }

        static DramaActionHideWindow()
        {
            // Only duration is registered, so every accessor below has just a case for index 0.
            TypeRepository.Register(typeof(DramaActionHideWindow), new MergedChildTypeInfo(typeof(DramaActionHideWindow), new[] { new RecordFieldInfo(typeof(double?), "duration", 0, true) }, -2028140185, () => new DramaActionHideWindow(), 8, null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Duration;
            }
            // Any index other than 0 returns null.
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (Number)Duration;
            }
            // Any index other than 0 gives default(Number), and the two setters ignore such
            // indices.
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Duration = (double?)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: Duration = (double?)value; break;
            }
        }
    }
}
