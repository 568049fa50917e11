/*
 * Defines a request that identifies a user for a profile lookup by optional world id, user id and
 * user name. Its field layout is registered once with TypeRepository, and Get and Set read or
 * write the fields by positions 0 to 2.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using System;
namespace Belsavio.DataModels
{
    public class GetUserForProfileRequest : IRecordAccessor
    {
        public int? WorldId { get; set; }

        public int UserId { get; set; }

        public string UserName { get; set; }

        public GetUserForProfileRequest() { }

        public GetUserForProfileRequest(int? worldId, int userId, string userName)
        {
            WorldId = worldId;
            UserId = userId;
            UserName = userName;
        }

        /// <summary>
        /// Only values and a string reference are copied, so no cloning is needed. A null x throws.
        /// </summary>
        public GetUserForProfileRequest(GetUserForProfileRequest x) : this(x.WorldId, x.UserId, x.UserName)
        { }

        static GetUserForProfileRequest()
        {
            // The order world_id, user_id, user_name fixes positions 0, 1 and 2 used by Get and
            // Set.
            TypeRepository.Register(typeof(GetUserForProfileRequest), new ComplexTypeInfo(typeof(GetUserForProfileRequest), new[]
            {
                new RecordFieldInfo(typeof(int?), "world_id", 0),
                new RecordFieldInfo(typeof(int), "user_id", 1),
                new RecordFieldInfo(typeof(string), "user_name", 2),
            }, 195311323, New, null));
        }

        static GetUserForProfileRequest New()
        {
            return new GetUserForProfileRequest();
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return WorldId;
                case 1: return UserId;
                case 2: return UserName;
            }
            // Indexes outside 0 to 2 return null.
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: WorldId = (int?) value; break;
                // Passing null for index 1 throws NullReferenceException when it is unboxed to
                // int. Other indexes accept null.
                case 1: UserId = (int) value; break;
                case 2: UserName = (string) value; break;
            }
        }

    }
}
