/*
 * Carries the world ID and alliance ID of a request for an alliance's memorial titles, and exposes
 * both as indexed record fields. The static constructor registers the field layout with
 * TypeRepository. The Get/Set and GetNumber/SetNumber pairs read and write the same two fields by
 * the index given there: 0 for WorldId and 1 for AllianceId.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System;

namespace Belsavio.DataModels
{
    /// <summary>
    /// 記念称号一覧を取得のリクエストモデル
    /// </summary>
    public struct GetAllianceMemorialTitlesRequest : IRecordAccessor, IRecordNumberAccessor
    {
        /// <summary>
        /// ワールドID
        /// </summary>
        public int? WorldId { get; set; }

        /// <summary>
        /// 同盟ID
        /// </summary>
        public int? AllianceId { get; set; }

        /// <summary>
        /// Chaining to this() zero-fills the struct before the assignments, and either ID may be
        /// null.
        /// </summary>
        public GetAllianceMemorialTitlesRequest(int? worldId, int? allianceId)
            : this()
        {
            WorldId = worldId;
            AllianceId = allianceId;
        }

        static GetAllianceMemorialTitlesRequest()
        {
            // The factory yields default(GetAllianceMemorialTitlesRequest), so a record made
            // through it starts with both IDs null.
            TypeRepository.Register(typeof(GetAllianceMemorialTitlesRequest), new ComplexTypeInfo(
                typeof(GetAllianceMemorialTitlesRequest),
                new[]
                {
                    new RecordFieldInfo(typeof(int?), "world_id", 0, true),
                    new RecordFieldInfo(typeof(int?), "alliance_id", 1, true),
                },
                -834443440,
                () => default(GetAllianceMemorialTitlesRequest),
                (Func<object, IRecordAccessor>)null));
        }

        /// <summary>
        /// Any index other than 0 or 1 gives null, the same value an unset ID has.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return WorldId;
                case 1: return AllianceId;
            }
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (Number)WorldId;
                case 1: return (Number)AllianceId;
            }
            return default(Number);
        }

        /// <summary>
        /// The interface methods are explicit and this is a struct, so a call through
        /// IRecordAccessor changes only the boxed copy it was made on. A null value clears the ID,
        /// and a value of another boxed type throws InvalidCastException.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: WorldId = (int?)value; break;
                case 1: AllianceId = (int?)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: WorldId = (int?)value; break;
                case 1: AllianceId = (int?)value; break;
            }
        }
    }
}
