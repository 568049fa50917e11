/*
 * Holds one integer id as a value-type record for a summary lookup. Its static constructor
 * registers the single field at index 0 together with a factory that yields the default struct, so
 * a built instance starts with Id 0. Get, Set, GetNumber and SetNumber all map index 0 to Id and
 * ignore other indices.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System;

namespace Belsavio.DataModels
{
    public struct GetFriendshipPointStorySummaryRequest : IRecordAccessor, IRecordNumberAccessor
    {
        public Int32 Id { get; set; }

        public GetFriendshipPointStorySummaryRequest(Int32 id)
        {
            this.Id = id;
        }

        static GetFriendshipPointStorySummaryRequest()
        {
            // default(...) and new() give the same all-zero struct here. The id field is flagged
            // true, like the other fields that the number accessors handle.
            TypeRepository.Register(typeof(GetFriendshipPointStorySummaryRequest), new ComplexTypeInfo(typeof(GetFriendshipPointStorySummaryRequest), new RecordFieldInfo[] { new RecordFieldInfo(typeof(Int32), "id", 0, true) }, 2028204683, () => default(GetFriendshipPointStorySummaryRequest), null));
        }

        object IRecordAccessor.Get(Int32 index)
        {
            switch (index)
            {
                case 0: return Id;
            }
            return null;
        }
        Number IRecordNumberAccessor.GetNumber(Int32 index)
        {
            switch (index)
            {
                case 0: return (Number)Id;
            }
            return default(Number);
        }

        void IRecordAccessor.Set(Int32 index, Object value)
        {
            switch (index)
            {
                case 0: Id = (Int32)value; break;
            }
        }
        void IRecordNumberAccessor.SetNumber(Int32 index, Number value)
        {
            switch (index)
            {
                // Only index 0 is written, and any other index leaves the struct unchanged.
                case 0: Id = (Int32)value; break;
            }
        }
    }
}
