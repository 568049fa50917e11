/*
 * Describes one point threshold and the rewards granted at it. RequiredPoint is a long and the
 * only numeric field, served at index 0 by both accessor styles. Rewards is reached only through
 * Get/Set at index 1. It depends on the master repository alone and forwards it to the Rewards
 * array.
 */
using System;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GeneratedCommon;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public class RankingEventPointReward : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        protected MasterRepository _masters;

        /// <summary>
        /// Stored as a long, so Set needs a boxed long at index 0; a boxed int throws on the
        /// unboxing cast.
        /// </summary>
        public long RequiredPoint { get; set; }
        public RewardPlan[] Rewards { get; set; }

        public RankingEventPointReward()
        {
        }

        public RankingEventPointReward(long requiredPoint, RewardPlan[] rewards)
        {
            RequiredPoint = requiredPoint;
            Rewards = rewards;
        }

        static RankingEventPointReward()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(long), "required_point", 0, true),
                new RecordFieldInfo(typeof(RewardPlan[]), "rewards", 1, false),
            };
            TypeRepository.Register(typeof(RankingEventPointReward), new ComplexTypeInfo(typeof(RankingEventPointReward), fields, -1091623445, new Func<object>(() => new RankingEventPointReward()), (Func<object, IRecordAccessor>)null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return RequiredPoint;
                case 1: return Rewards;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            // Any index other than 0 returns default(Number).
            if (index == 0) return (Number)RequiredPoint;
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: RequiredPoint = (long)value; break;
                case 1: Rewards = (RewardPlan[])value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            if (index == 0) RequiredPoint = (long)value;
        }

        private MasterRepository MasterRepository
        {
            get { return _masters; }
        }

        /// <summary>
        /// Rewards assigned after this call do not receive the repository from it.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Rewards != null) DependentExtensions.SetRepository<RewardPlan, MasterRepository>(Rewards, repository);
        }
    }
}
