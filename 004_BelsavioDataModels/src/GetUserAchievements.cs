/*
 * Describes a request for a user's achievements, made up of an optional world id and a required
 * user id, together with a response holding the achievement list. Each class registers its field
 * names and positions with TypeRepository statically, and IRecordAccessor Get and Set use the same
 * positions. The response copies incoming achievements through DeepClone into a new array.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using System.Collections.Generic;
using System.Linq;
namespace Belsavio.DataModels
{
    public class GetUserAchievementsRequest : IRecordAccessor
    {
        public int? WorldId { get; set; }

        public int UserId { get; set; }

        public GetUserAchievementsRequest() { }

        /// <summary>
        /// UserId is a non-nullable int, so the request always carries a user id, while WorldId may
        /// be null.
        /// </summary>
        public GetUserAchievementsRequest(int? worldId, int userId)
        {
            WorldId = worldId;
            UserId = userId;
        }

        public GetUserAchievementsRequest(GetUserAchievementsRequest x) : this(x.WorldId, x.UserId)
        { }

        static GetUserAchievementsRequest()
        {
            // Positions 0 and 1 here must stay aligned with the cases in Get and Set.
            TypeRepository.Register(typeof(GetUserAchievementsRequest), new ComplexTypeInfo(typeof(GetUserAchievementsRequest), new[]
            {
                new RecordFieldInfo(typeof(int?), "world_id", 0),
                new RecordFieldInfo(typeof(int), "user_id", 1),
            }, -2071818509, New, null));
        }

        static GetUserAchievementsRequest New()
        {
            return new GetUserAchievementsRequest();
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                // A WorldId with no value comes back as null, and one with a value comes back as a
                // boxed int.
                case 0: return WorldId;
                case 1: return UserId;
            }
            // An unknown index returns null, which cannot be told apart from an empty WorldId.
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: WorldId = (int?) value; break;
                // Setting index 1 to null throws NullReferenceException, because unboxing null to
                // int fails. Index 0 accepts null.
                case 1: UserId = (int) value; break;
            }
        }

    }
    public class GetUserAchievementsResponse : IRecordAccessor
    {
        public UserAchievement[] Achievements { get; set; }

        public GetUserAchievementsResponse() { }

        public GetUserAchievementsResponse(IEnumerable<UserAchievement> achievements)
        {
            // Every achievement is passed through DeepClone into a new array. A null sequence
            // leaves Achievements null.
            if (achievements != null) Achievements = achievements.Select(a => a.DeepClone()).ToArray();
        }

        public GetUserAchievementsResponse(GetUserAchievementsResponse x) : this(x.Achievements)
        { }

        static GetUserAchievementsResponse()
        {
            TypeRepository.Register(typeof(GetUserAchievementsResponse), new ComplexTypeInfo(typeof(GetUserAchievementsResponse), new[]
            {
                new RecordFieldInfo(typeof(UserAchievement[]), "achievements", 0),
            }, 715346926, New, null));
        }

        static GetUserAchievementsResponse New()
        {
            return new GetUserAchievementsResponse();
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Achievements;
            }
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // A null value clears the list, and a value of any other type throws
                // InvalidCastException.
                case 0: Achievements = (UserAchievement[]) value; break;
            }
        }

    }
}
