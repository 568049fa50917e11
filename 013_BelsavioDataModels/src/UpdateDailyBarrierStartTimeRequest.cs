/*
 * Carries a single TimeOfDay start time as a serializable request, registered with TypeRepository
 * at index 0 and read or written through Get and Set. The field is not flagged numeric, so
 * GetNumber always returns the default Number and SetNumber ignores every index.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public struct UpdateDailyBarrierStartTimeRequest : IRecordAccessor, IRecordNumberAccessor
    {
        public TimeOfDay StartTime { get; set; }

        public UpdateDailyBarrierStartTimeRequest(TimeOfDay startTime)
        {
            StartTime = startTime;
        }

        static UpdateDailyBarrierStartTimeRequest()
        {
            TypeRepository.Register(typeof(UpdateDailyBarrierStartTimeRequest), new ComplexTypeInfo(
                typeof(UpdateDailyBarrierStartTimeRequest),
                new RecordFieldInfo[]
                {
                    new RecordFieldInfo(typeof(TimeOfDay), "start_time", 0, false),
                },
                -253472570,
                () => new UpdateDailyBarrierStartTimeRequest(),
                null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return StartTime;
                // Indexes other than 0 read as null rather than throwing.
                default: return null;
            }
        }

        GeneratedCommon.Serialization.Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                // The return type is written with its full namespace here, and there is still no
                // numeric field to read.
                default: return default(GeneratedCommon.Serialization.Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // Any value whose runtime type cannot be cast to TimeOfDay throws here, and
                // unknown indexes leave StartTime unchanged.
                case 0: StartTime = (TimeOfDay)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
        {
            switch (index)
            {
            }
        }
    }
}
