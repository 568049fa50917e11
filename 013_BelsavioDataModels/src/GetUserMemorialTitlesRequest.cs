/*
 * Identifies whose memorial titles to fetch by an optional world ID and an optional user ID,
 * registered with TypeRepository as a two-field record. Both fields are nullable ints. They can be
 * read and written as boxed objects through Get and Set, or as Number values through GetNumber and
 * SetNumber, using indexes 0 and 1 throughout.
 */
using System;
using GeneratedCommon.Serialization;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    /// <summary>ユーザーの称号取得リクエスト</summary>
    [Record]
    public struct GetUserMemorialTitlesRequest : IRecordAccessor, IRecordNumberAccessor
    {
        /// <summary>ワールドID</summary>
        public int? WorldId { get; set; }

        public int? UserId { get; set; }

        public GetUserMemorialTitlesRequest(int? worldId, int? userId)
        {
            WorldId = worldId;
            UserId = userId;
        }

        static GetUserMemorialTitlesRequest()
        {
            // Both fields carry the true flag, matching their presence in the number accessors;
            // the indexes here must match every switch below.
            var fields = new[]
            {
                new RecordFieldInfo(typeof(int?), "world_id", 0, true),
                new RecordFieldInfo(typeof(int?), "user_id", 1, true),
            };
            TypeRepository.Register(typeof(GetUserMemorialTitlesRequest),
                new ComplexTypeInfo(typeof(GetUserMemorialTitlesRequest), fields, 1438083216,
                    () => default(GetUserMemorialTitlesRequest), (Func<object, IRecordAccessor>)null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return WorldId;
                case 1: return UserId;
                // An unknown index yields null, the same as an unset ID, so the two cases look
                // alike to a caller.
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: WorldId = (int?)value; break;
                // The user ID is nullable here, so a null value is accepted rather than throwing
                // as the non-nullable user ID of the achievements request would.
                case 1: UserId = (int?)value; break;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (Number)WorldId;
                // Both IDs go through Number's explicit conversion from int?, so how a null ID is
                // carried is decided by Number.
                case 1: return (Number)UserId;
                default: return default(Number);
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: WorldId = (int?)value; break;
                // Unknown indexes are ignored, as in Set.
                case 1: UserId = (int?)value; break;
            }
        }
    }
}
