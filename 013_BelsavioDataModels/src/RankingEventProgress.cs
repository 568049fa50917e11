/*
 * Holds one ranking-reward entry and a list of point-reward tiers. Both hold objects, so Get/Set
 * at indices 0 and 1 are the only data path and the Number accessors do nothing. It implements
 * only IDependent<MasterRepository>, storing the repository and forwarding it to whichever child
 * is non-null at call time.
 */
using System;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GeneratedCommon;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public class RankingEventProgress : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        protected MasterRepository _masters;

        public RankingEventRankingReward RankingReward { get; set; }
        public RankingEventPointReward[] PointRewards { get; set; }

        public RankingEventProgress()
        {
        }

        public RankingEventProgress(RankingEventRankingReward rankingReward, RankingEventPointReward[] pointRewards)
        {
            RankingReward = rankingReward;
            PointRewards = pointRewards;
        }

        static RankingEventProgress()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(RankingEventRankingReward), "ranking_reward", 0, false),
                new RecordFieldInfo(typeof(RankingEventPointReward[]), "point_rewards", 1, false),
            };
            TypeRepository.Register(typeof(RankingEventProgress), new ComplexTypeInfo(typeof(RankingEventProgress), fields, 504680696, new Func<object>(() => new RankingEventProgress()), (Func<object, IRecordAccessor>)null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return RankingReward;
                case 1: return PointRewards;
                default: return null;
            }
        }

        /// <summary>
        /// No field is numeric, so every index returns default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            return default(Number);
        }

        /// <summary>
        /// A value of another type throws on the cast; null is accepted for both, since they are
        /// reference types.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: RankingReward = (RankingEventRankingReward)value; break;
                case 1: PointRewards = (RankingEventPointReward[])value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
        }

        private MasterRepository MasterRepository
        {
            get { return _masters; }
        }

        /// <summary>
        /// Takes only the master repository; unlike RankingEventInfo, there is no sync side to
        /// forward.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (RankingReward != null) DependentExtensions.SetRepository<MasterRepository>(RankingReward, repository);
            if (PointRewards != null) DependentExtensions.SetRepository<RankingEventPointReward, MasterRepository>(PointRewards, repository);
        }
    }
}
