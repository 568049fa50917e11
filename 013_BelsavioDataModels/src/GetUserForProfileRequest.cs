/*
 * Names the user whose profile is requested by an optional world ID, a user ID and a user name,
 * registered with TypeRepository as a three-field record. Get and Set cover all three indexes.
 * GetNumber and SetNumber cover only 0 and 1, because the name is a string and has no Number form.
 */
using System;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    [Record]
    public struct GetUserForProfileRequest : IRecordAccessor, IRecordNumberAccessor
    {
        public int? WorldId { get; set; }

        public int UserId { get; set; }

        public string UserName { get; set; }

        public GetUserForProfileRequest(int? worldId, int userId, string userName)
        {
            WorldId = worldId;
            UserId = userId;
            UserName = userName;
        }

        static GetUserForProfileRequest()
        {
            // The fourth argument is true for the two numeric fields and false for the string,
            // mirroring which indexes the number accessors handle.
            var fields = new[]
            {
                new RecordFieldInfo(typeof(int?), "world_id", 0, true),
                new RecordFieldInfo(typeof(int), "user_id", 1, true),
                new RecordFieldInfo(typeof(string), "user_name", 2, false),
            };
            TypeRepository.Register(typeof(GetUserForProfileRequest),
                new ComplexTypeInfo(typeof(GetUserForProfileRequest), fields, -1321884464,
                    () => default(GetUserForProfileRequest), (Func<object, IRecordAccessor>)null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return WorldId;
                case 1: return UserId;
                case 2: return UserName;
                // Unknown indexes yield null, just as an unset name does, so a null result alone
                // does not show whether the index was valid.
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: WorldId = (int?)value; break;
                // Unboxing null into the non-nullable user ID throws NullReferenceException; the
                // world ID at index 0 takes null.
                case 1: UserId = (int)value; break;
                // A null name is allowed; a non-string value throws InvalidCastException.
                case 2: UserName = (string)value; break;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (Number)WorldId;
                case 1: return (Number)UserId;
                // Index 2, the name, falls through to here and yields default(Number), as do
                // unknown indexes.
                default: return default(Number);
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: WorldId = (int?)value; break;
                // Index 2 is not listed, so the name can be written only through Set.
                case 1: UserId = (int)value; break;
            }
        }
    }
}
