/*
 * Wraps an array of RewardPlan as one registered field, rewards at index 0, readable and writable
 * by index, and hands a MasterRepository down to that array when one is supplied.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public class RewardPlans : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        protected MasterRepository _masters;

        public RewardPlan[] Rewards { get; set; }

        public RewardPlans()
        {
        }

        public RewardPlans(RewardPlan[] rewards)
        {
            this.Rewards = rewards;
        }

        static RewardPlans()
        {
            // The single field is flagged false, and GetNumber and SetNumber accordingly have no
            // working case.
            TypeRepository.Register(typeof(RewardPlans), new ComplexTypeInfo(typeof(RewardPlans), new RecordFieldInfo[] { new RecordFieldInfo(typeof(RewardPlan[]), "rewards", 0, false) }, 1365939237, () => new RewardPlans(), null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return this.@Rewards;
                default:
                    return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                default:
                    return default;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    // A value that is not a RewardPlan[] throws InvalidCastException; null is
                    // accepted and clears the field.
                    this.@Rewards = (RewardPlan[])value;
                    break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            }
        }

        private MasterRepository MasterRepository { get => this._masters; }

        /// <summary>
        /// Forwards only if Rewards is already assigned; an array assigned later does not get the
        /// repository, so call this after filling it.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            this._masters = repository;
            if (this.@Rewards != null) this.@Rewards.SetRepository(repository);
        }
    }
}
