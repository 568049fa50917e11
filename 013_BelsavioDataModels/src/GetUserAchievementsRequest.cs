/*
 * Identifies whose achievements to fetch by an optional world ID and a required user ID,
 * registered with TypeRepository as a two-field record. Both fields are numeric. Serializers can
 * therefore reach them as boxed objects through Get and Set or as Number values through GetNumber
 * and SetNumber, with indexes 0 and 1 shared by all four accessors.
 */
using System;
using GeneratedCommon.Serialization;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    /// <summary>ユーザーの称号取得リクエスト</summary>
    [Record]
    public struct GetUserAchievementsRequest : IRecordAccessor, IRecordNumberAccessor
    {
        /// <summary>ワールドID</summary>
        public int? WorldId { get; set; }

        /// <summary>ユーザーID</summary>
        public int UserId { get; set; }

        public GetUserAchievementsRequest(int? worldId, int userId)
        {
            WorldId = worldId;
            UserId = userId;
        }

        static GetUserAchievementsRequest()
        {
            // Both fields carry the true flag, matching that both appear in GetNumber and
            // SetNumber; names, indexes and the switch cases must stay in step.
            var fields = new[]
            {
                new RecordFieldInfo(typeof(int?), "world_id", 0, true),
                new RecordFieldInfo(typeof(int), "user_id", 1, true),
            };
            TypeRepository.Register(typeof(GetUserAchievementsRequest),
                new ComplexTypeInfo(typeof(GetUserAchievementsRequest), fields, 1905100095,
                    () => default(GetUserAchievementsRequest), (Func<object, IRecordAccessor>)null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                // A world ID left unset boxes to null, while an unset user ID boxes to 0.
                case 0: return WorldId;
                case 1: return UserId;
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: WorldId = (int?)value; break;
                // Unboxing null to int throws NullReferenceException, so index 1 needs a value,
                // whereas index 0 accepts null as an absent world ID.
                case 1: UserId = (int)value; break;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                // The nullable world ID goes through Number's explicit conversion from int?, so
                // how a null is carried is decided by Number.
                case 0: return (Number)WorldId;
                case 1: return (Number)UserId;
                default: return default(Number);
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: WorldId = (int?)value; break;
                // The conversion to int is explicit, so whatever Number does with a value outside
                // the int range applies here; unknown indexes are ignored.
                case 1: UserId = (int)value; break;
            }
        }
    }
}
