/*
 * Records one unexpected error as a serializable log entry. It holds when the error happened, a
 * time zone name and an offset in minutes, a stack of pages, a language code, an error title and a
 * message. The static constructor registers the seven fields with TypeRepository in index order 0
 * to 6, and Get and Set map those same indexes onto the properties. Only the offset is numeric, so
 * the number accessors act on index 2 alone; every other index returns default(Number) or is left
 * unchanged.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System;

namespace Belsavio.DataModels
{
    public class UnexpectedExceptionLogItem : IRecordAccessor, IRecordNumberAccessor
    {
        public DateTimeOffset Date { get; set; }
        public string TimeZoneStandardName { get; set; }
        public double TimeZoneOffsetMinutes { get; set; }
        public string[] PageStack { get; set; }
        public string LanguageCode { get; set; }
        public string ErrorTitle { get; set; }
        public string Message { get; set; }

        public UnexpectedExceptionLogItem()
        {
        }

        public UnexpectedExceptionLogItem(DateTimeOffset date, string timeZoneStandardName, double timeZoneOffsetMinutes, string[] pageStack, string languageCode, string errorTitle, string message)
        {
            Date = date;
            TimeZoneStandardName = timeZoneStandardName;
            TimeZoneOffsetMinutes = timeZoneOffsetMinutes;
            PageStack = pageStack;
            LanguageCode = languageCode;
            ErrorTitle = errorTitle;
            Message = message;
        }

        static UnexpectedExceptionLogItem()
        {
            // The numeric flag is true only for time_zone_offset_minutes, the one field that
            // GetNumber and SetNumber handle. Date is a value type but is still flagged false.
            TypeRepository.Register(typeof(UnexpectedExceptionLogItem), new ComplexTypeInfo(
                typeof(UnexpectedExceptionLogItem),
                new RecordFieldInfo[]
                {
                    new RecordFieldInfo(typeof(DateTimeOffset), "date", 0, false),
                    new RecordFieldInfo(typeof(string), "time_zone_standard_name", 1, false),
                    new RecordFieldInfo(typeof(double), "time_zone_offset_minutes", 2, true),
                    new RecordFieldInfo(typeof(string[]), "page_stack", 3, false),
                    new RecordFieldInfo(typeof(string), "language_code", 4, false),
                    new RecordFieldInfo(typeof(string), "error_title", 5, false),
                    new RecordFieldInfo(typeof(string), "message", 6, false),
                },
                1826087610,
                () => new UnexpectedExceptionLogItem(),
                null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Date;
                case 1: return TimeZoneStandardName;
                case 2: return TimeZoneOffsetMinutes;
                // The array is returned as the same reference the item holds, so changes made
                // through it show up in the item.
                case 3: return PageStack;
                case 4: return LanguageCode;
                case 5: return ErrorTitle;
                case 6: return Message;
                // Any index outside 0 to 6 reads as null.
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 2: return (Number)TimeZoneOffsetMinutes;
                default: return default(Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // Unboxing needs the exact type, so null here or at index 2 throws. For example,
                // Set(2, 90) with a boxed int throws InvalidCastException, while Set(2, 90.0)
                // stores 90.
                case 0: Date = (DateTimeOffset)value; break;
                case 1: TimeZoneStandardName = (string)value; break;
                case 2: TimeZoneOffsetMinutes = (double)value; break;
                case 3: PageStack = (string[])value; break;
                case 4: LanguageCode = (string)value; break;
                case 5: ErrorTitle = (string)value; break;
                case 6: Message = (string)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                // Index 2 is the only one written here; other indexes are ignored without error.
                case 2: TimeZoneOffsetMinutes = (double)value; break;
            }
        }
    }
}
