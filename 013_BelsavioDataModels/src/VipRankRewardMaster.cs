/*
 * A reward master entry holding reward plans plus outline and description text, all exposed by
 * index to the serialization layer. None of its fields is numeric, so the number accessors do
 * nothing. SetRepository stores the master repository and also passes it on to the Rewards array.
 * For that reason, Rewards should be filled before the repository is set, because plans assigned
 * afterwards do not receive it.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    /// <summary>
    /// VIPランク報酬マスター
    /// </summary>
    public class VipRankRewardMaster: IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        protected MasterRepository _masters;

        public RewardPlan[] Rewards { get; set; }

        public string Outline { get; set; }

        public string Description { get; set; }

        public VipRankRewardMaster()
        {
        }

        public VipRankRewardMaster(RewardPlan[] rewards, string outline, string description)
        {
            Rewards = rewards;
            Outline = outline;
            Description = description;
        }

        static VipRankRewardMaster()
        {
            // Indices 0 to 2 map to rewards, outline and description in that order, matching Get
            // and Set. The parameterless constructor serves as the factory.
            TypeRepository.Register(typeof(VipRankRewardMaster), new ComplexTypeInfo(typeof(VipRankRewardMaster), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(RewardPlan[]), "rewards", 0, false),
                new RecordFieldInfo(typeof(string), "outline", 1, false),
                new RecordFieldInfo(typeof(string), "description", 2, false)
            }, -178786160, () => new VipRankRewardMaster(), null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Rewards;
                case 1:
                    return Outline;
                case 2:
                    return Description;
                default:
                    return null;
            }
        }

        /// <summary>
        /// No field is numeric, so every index yields default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    // value must be a RewardPlan[] or null. Any other type throws
                    // InvalidCastException.
                    Rewards = (RewardPlan[])value;
                    break;
                case 1:
                    Outline = (string)value;
                    break;
                case 2:
                    Description = (string)value;
                    break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
        }

        private MasterRepository MasterRepository => _masters;
        
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // When Rewards is null, as it is after the parameterless constructor, the forwarding
            // is skipped and only _masters is set.
            if (Rewards != null)
            {
                Rewards.SetRepository(repository);
            }
        }
    }
}
