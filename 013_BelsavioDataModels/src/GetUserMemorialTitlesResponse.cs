/*
 * Returns the user's memorial title details as a single-array record, registered with
 * TypeRepository under field index 0. It implements no repository dependency, so no repository is
 * passed on to the details after reading.
 */
using System;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    [Record]
    public struct GetUserMemorialTitlesResponse : IRecordAccessor, IRecordNumberAccessor
    {
        public MemorialTitleDetail[] MemorialTitles { get; set; }

        public GetUserMemorialTitlesResponse(MemorialTitleDetail[] memorialTitles)
        {
            MemorialTitles = memorialTitles;
        }

        static GetUserMemorialTitlesResponse()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(MemorialTitleDetail[]), "memorial_titles", 0, false),
            };
            TypeRepository.Register(typeof(GetUserMemorialTitlesResponse),
                new ComplexTypeInfo(typeof(GetUserMemorialTitlesResponse), fields, 381744691,
                    () => default(GetUserMemorialTitlesResponse), (Func<object, IRecordAccessor>)null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                // The stored array reference is returned without a copy.
                case 0: return MemorialTitles;
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // Null is accepted; an object that is not a MemorialTitleDetail array throws
                // InvalidCastException.
                case 0: MemorialTitles = (MemorialTitleDetail[])value; break;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            // The only field is an array, so every index yields default(Number) and SetNumber
            // ignores its input.
            return default(Number);
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
        }
    }
}
