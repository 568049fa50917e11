/*
 * Master record for a lottery reward display, holding an integer id, a name and an array of
 * RewardPlan entries. The static constructor registers these three fields and a parameterless
 * factory. The accessor switches map indexes 0–2 to the properties, and only id is numeric. The
 * record exposes an Identity derived from Id and takes a MasterRepository through IDependent,
 * which it keeps in _masters and forwards to its rewards.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class LotteryRewardDisplayMaster : IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<MasterRepository>
    {
        /// <summary>
        /// This stays null until SetRepository runs, and the private MasterRepository property
        /// reads it.
        /// </summary>
        protected MasterRepository _masters;

        public int Id { get; set; }

        public string Name { get; set; }

        public RewardPlan[] Rewards { get; set; }

        public LotteryRewardDisplayMaster()
        {
        }

        public LotteryRewardDisplayMaster(
            int id,
            string name,
            RewardPlan[] rewards
        )
        {
            Id = id;
            Name = name;
            Rewards = rewards;
        }

        static LotteryRewardDisplayMaster()
        {
            TypeRepository.Register(typeof(LotteryRewardDisplayMaster), new ComplexTypeInfo(typeof(LotteryRewardDisplayMaster), new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0, true),
                new RecordFieldInfo(typeof(string), "name", 1, false),
                new RecordFieldInfo(typeof(RewardPlan[]), "rewards", 2, false),
            }, -1888161725, () => new LotteryRewardDisplayMaster()));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index) {
                case 0: return Id;
                case 1: return Name;
                case 2: return Rewards;
            }
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index) {
                case 0: return Id;
            }
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index) {
                case 0: Id = (int)value; break;
                case 1: Name = (string)value; break;
                case 2: Rewards = (RewardPlan[])value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index) {
                case 0: Id = value; break;
            }
        }

        /// <summary>
        /// The identity is computed on each access from the current Id, so changing Id changes the
        /// identity.
        /// </summary>
        Identity IIdentifiable.Id => Id.ToIdentity();
        private MasterRepository MasterRepository => _masters;

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            this._masters = repository;

            // A null Rewards array is skipped. An array assigned to Rewards after this call, for
            // example through Set with index 2, does not receive the repository.
            Rewards?.SetRepository(repository);
        }
    }
}
