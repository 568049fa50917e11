/*
 * Gives TimeOfDay its hour, minute and second values and an index-based record accessor. The
 * static constructor registers the type with TypeRepository, naming the fields at indices 0, 1 and
 * 2 and supplying New as the factory. Get and Set map the same indices onto the properties, so the
 * three lists must stay aligned.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public partial class TimeOfDay : IRecordAccessor
    {
        public int Hour { get; set; }

        public int Minute { get; set; }

        public int Second { get; set; }

        public TimeOfDay()
            : base()
        { }

        /// <summary>
        /// Values are stored as given with no range check, so 25 or -1 is kept.
        /// </summary>
        public TimeOfDay(int hour, int minute, int second)
            : this()
        {
            Hour = hour;
            Minute = minute;
            Second = second;
        }

        public TimeOfDay(TimeOfDay x)
            : this(x.Hour, x.Minute, x.Second)
        { }

        static TimeOfDay()
        {
            TypeRepository.Register(typeof(TimeOfDay), new ComplexTypeInfo(
                typeof(TimeOfDay),
                new[] {
                    new RecordFieldInfo(typeof(int), "hour", 0),
                    new RecordFieldInfo(typeof(int), "minute", 1),
                    new RecordFieldInfo(typeof(int), "second", 2),
                },
                -878381699,
                New,
                null)
            );
        }

        static TimeOfDay New()
        {
            return new TimeOfDay();
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Hour;
                case 1:
                    return Minute;
                case 2:
                    return Second;
                default:
                    // An index outside 0 to 2 reads as null instead of throwing.
                    return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            // An unknown index is ignored, while a value that is not a boxed int, null included,
            // makes the cast throw.
            switch (index)
            {
                case 0:
                    Hour = (int)value;
                    break;
                case 1:
                    Minute = (int)value;
                    break;
                case 2:
                    Second = (int)value;
                    break;
            }
        }
    }
}
