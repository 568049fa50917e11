/*
 * Carries one UnexpectedExceptionLog as a serializable record with a single field, "log", at index
 * 0. The static constructor registers the field layout and a parameterless factory with
 * TypeRepository. The explicit IRecordAccessor methods let a serializer read and write that field
 * by index. The number accessors have no cases because the record holds no numeric field.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class LogUnexpectedExceptionRequest : IRecordAccessor, IRecordNumberAccessor
    {
        public UnexpectedExceptionLog Log { get; set; }

        public LogUnexpectedExceptionRequest()
        {
        }

        public LogUnexpectedExceptionRequest(
            UnexpectedExceptionLog log
        )
        {
            Log = log;
        }

        static LogUnexpectedExceptionRequest()
        {
            TypeRepository.Register(typeof(LogUnexpectedExceptionRequest), new ComplexTypeInfo(typeof(LogUnexpectedExceptionRequest), new[]
            {
                new RecordFieldInfo(typeof(UnexpectedExceptionLog), "log", 0, false),
            }, -1329535111, () => new LogUnexpectedExceptionRequest()));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index) {
                case 0: return Log;
            }
            // Any index other than 0 yields null rather than throwing.
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index) {
            }
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index) {
                // A value that is not an UnexpectedExceptionLog throws InvalidCastException, and
                // any other index is ignored.
                case 0: Log = (UnexpectedExceptionLog)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index) {
            }
        }
    }
}
