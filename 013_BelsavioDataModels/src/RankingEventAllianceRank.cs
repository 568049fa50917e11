/*
 * Pairs a rank position with an alliance id. Both are registered as numeric, so the object and
 * Number accessors cover the same two indices. It implements neither IDependent nor IIdentifiable,
 * so it takes no repository and has no Identity.
 */
using System;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GeneratedCommon;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public class RankingEventAllianceRank : IRecordAccessor, IRecordNumberAccessor
    {
        public int Rank { get; set; }
        public int AllianceId { get; set; }

        public RankingEventAllianceRank()
        {
        }

        public RankingEventAllianceRank(int rank, int allianceId)
        {
            Rank = rank;
            AllianceId = allianceId;
        }

        static RankingEventAllianceRank()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(int), "rank", 0, true),
                new RecordFieldInfo(typeof(int), "alliance_id", 1, true),
            };
            TypeRepository.Register(typeof(RankingEventAllianceRank), new ComplexTypeInfo(typeof(RankingEventAllianceRank), fields, -303290229, new Func<object>(() => new RankingEventAllianceRank()), (Func<object, IRecordAccessor>)null));
        }

        /// <summary>
        /// Returns boxed ints for indices 0 and 1, and null for any other index.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Rank;
                case 1: return AllianceId;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (Number)Rank;
                case 1: return (Number)AllianceId;
                default: return default(Number);
            }
        }

        /// <summary>
        /// Unboxing needs an exact int, so a boxed long or null throws; other indices are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Rank = (int)value; break;
                case 1: AllianceId = (int)value; break;
            }
        }

        /// <summary>
        /// Converts the Number explicitly to int; indices other than 0 and 1 are ignored.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: Rank = (int)value; break;
                case 1: AllianceId = (int)value; break;
            }
        }
    }
}
