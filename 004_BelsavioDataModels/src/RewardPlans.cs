/*
 * Wraps an ordered array of RewardPlan as a one-field record registered with TypeRepository, read
 * and written by index 0 through IRecordAccessor. The constructors deep-clone incoming plans.
 * SetRepository passes a master repository down to the plans; there is no sync repository wiring
 * here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using C = System.Collections.Generic.IEnumerable<Belsavio.DataModels.RewardPlan>;

namespace Belsavio.DataModels
{
    /// <summary>
    /// Assortment of reward plans, contains plans in order.
    /// </summary>
    public class RewardPlans :
        IRecordAccessor,
        IDependent<MasterRepository>
    {
        /// <summary>
        /// Inner accessors.
        /// </summary>
        static RewardPlans()
        {
            TypeRepository.Register(
                typeof(RewardPlans),
                new ComplexTypeInfo(
                    typeof(RewardPlans),
                    new[] {
                        new RecordFieldInfo(typeof(RewardPlan[]), "rewards", 0)
                    },
                    860993695,
                    new Func<object>(New),
                    null
                )
            );
        }
        private static RewardPlans New()
        {
            return new RewardPlans();
        }
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return this.Rewards;
                default: return null;
            }
        }
        /// <summary>
        /// Only index 0 is written; other indexes are ignored, and a value that is not a RewardPlan
        /// array throws InvalidCastException.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: this.Rewards = (RewardPlan[])value; break;
            }
        }

        /// <summary>
        /// Reward list.
        /// </summary>
        public RewardPlan[] Rewards { get; set; }

        protected MasterRepository _masters;

        public RewardPlans()
        {
        }

        /// <summary>
        /// A null sequence keeps Rewards null and an empty one gives an empty array. Each plan is
        /// deep-cloned, and the input order is kept.
        /// </summary>
        public RewardPlans(C rewards)
        {
            this.Rewards = (rewards == null) ? null : rewards.Select(a => a.DeepClone()).ToArray();
        }

        /// <summary>
        /// Chains to the constructor above, so the copy does not share RewardPlan objects with x.
        /// </summary>
        public RewardPlans(RewardPlans x) : this(x.Rewards)
        {
        }

        /// <summary>
        /// Stores the repository and, when Rewards is set, passes it to the plans.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Rewards != null) Rewards.SetRepository(repository);
        }
    }
}
