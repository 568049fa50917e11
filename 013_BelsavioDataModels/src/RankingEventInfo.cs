/*
 * Bundles a ranking event's point-reward tiers, ranking-reward tiers, the top entries and the
 * caller's own entry. All four fields hold objects or arrays, so only Get/Set at indices 0–3 carry
 * data, and the Number accessors do nothing. The sync repository goes only to TopRanks and MyRank,
 * while the master repository goes to all four. Each child is reached only if it is non-null when
 * SetRepository runs.
 */
using System;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class RankingEventInfo : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        protected SyncRepository _inventories;
        protected MasterRepository _masters;

        public RankingEventPointReward[] PointRewards { get; set; }
        public RankingEventRankingReward[] RankingRewards { get; set; }
        /// <summary>
        /// TopRanks and MyRank are internal, yet indices 2 and 3 of the explicit IRecordAccessor
        /// members still read and write them.
        /// </summary>
        internal RankingEventRank[] TopRanks { get; set; }
        internal RankingEventRank MyRank { get; set; }

        public RankingEventInfo()
        {
        }

        public RankingEventInfo(RankingEventPointReward[] pointRewards, RankingEventRankingReward[] rankingRewards, RankingEventRank[] topRanks, RankingEventRank myRank)
        {
            PointRewards = pointRewards;
            RankingRewards = rankingRewards;
            TopRanks = topRanks;
            MyRank = myRank;
        }

        static RankingEventInfo()
        {
            // Arrays and single objects all carry the false flag, which is why none of them appear
            // in GetNumber.
            var fields = new[]
            {
                new RecordFieldInfo(typeof(RankingEventPointReward[]), "point_rewards", 0, false),
                new RecordFieldInfo(typeof(RankingEventRankingReward[]), "ranking_rewards", 1, false),
                new RecordFieldInfo(typeof(RankingEventRank[]), "top_ranks", 2, false),
                new RecordFieldInfo(typeof(RankingEventRank), "my_rank", 3, false),
            };
            TypeRepository.Register(typeof(RankingEventInfo), new ComplexTypeInfo(typeof(RankingEventInfo), fields, 1231289212, new Func<object>(() => new RankingEventInfo()), (Func<object, IRecordAccessor>)null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return PointRewards;
                case 1: return RankingRewards;
                case 2: return TopRanks;
                case 3: return MyRank;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: PointRewards = (RankingEventPointReward[])value; break;
                case 1: RankingRewards = (RankingEventRankingReward[])value; break;
                case 2: TopRanks = (RankingEventRank[])value; break;
                case 3: MyRank = (RankingEventRank)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
        }

        /// <summary>
        /// The reward tiers are not given the sync repository; the RankingEventPointReward type in
        /// this set implements only IDependent&lt;MasterRepository&gt;.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (TopRanks != null) DependentExtensions.SetRepository<RankingEventRank, SyncRepository>(TopRanks, repository);
            if (MyRank != null) DependentExtensions.SetRepository<SyncRepository>(MyRank, repository);
        }

        private MasterRepository MasterRepository
        {
            get { return _masters; }
        }

        /// <summary>
        /// Forwards to every non-null child. A null array skips only that child, and the others are
        /// still set.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (PointRewards != null) DependentExtensions.SetRepository<RankingEventPointReward, MasterRepository>(PointRewards, repository);
            if (RankingRewards != null) DependentExtensions.SetRepository<RankingEventRankingReward, MasterRepository>(RankingRewards, repository);
            if (TopRanks != null) DependentExtensions.SetRepository<RankingEventRank, MasterRepository>(TopRanks, repository);
            if (MyRank != null) DependentExtensions.SetRepository<MasterRepository>(MyRank, repository);
        }
    }
}
