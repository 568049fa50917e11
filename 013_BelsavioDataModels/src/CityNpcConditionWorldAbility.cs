/*
 * Checks the current world ability's master id against MasterId in positive or negative form. With
 * Positive true, a world ability with exactly that MasterId is required. With Positive false or
 * null, the condition passes when there is no world ability or when its id differs. MasterId and
 * Positive are registered at indexes 0 and 1. WorldAbilityMaster resolves MasterId through the
 * master repository set via SetRepository.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class CityNpcConditionWorldAbility : CityNpcCondition, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        public override bool IsEnough(SyncRepository repository, bool? isRead)
        {
            var worldAbility = repository.WorldAbility.Item;
            // A null Positive is read as false, so an unset flag gives the negative form.
            var positive = Positive ?? false;

            // Example with MasterId 4 and Positive false: no ability gives true, ability 4 gives
            // false, and ability 9 gives true. With Positive true, only ability 4 passes.
            if (worldAbility == null)
            {
                if (!positive) return true;
            }

            if (worldAbility != null)
            {
                if (positive && MasterId == worldAbility.MasterId) return true;
                if (!positive && MasterId != worldAbility.MasterId) return true;
            }

            // Reached only when the id check fails, or when Positive is true and no world ability
            // exists.
            return false;
        }

        public override CityNpcConditionType Discriminator => CityNpcConditionType.WorldAbility;
        
        public int MasterId { get; set; }
        
        public bool? Positive { get; set; }
        
        public CityNpcConditionWorldAbility()
        {}

        public CityNpcConditionWorldAbility(int masterId, bool? positive)
        {
            MasterId = masterId;
            Positive = positive;
        }

        static CityNpcConditionWorldAbility()
        {
            TypeRepository.Register(typeof(CityNpcConditionWorldAbility),
                new MergedChildTypeInfo(
                    typeof(CityNpcConditionWorldAbility),
                    new[]
                    {
                        new RecordFieldInfo(typeof(int), "master_id", 0),
                        new RecordFieldInfo(typeof(bool?), "positive", 1),
                    },
                    2637237705ul, () => new CityNpcConditionWorldAbility(), optionalFieldStartIndex: 3));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return MasterId;
                case 1: return Positive;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return MasterId;
                // Positive is nullable, and the value passes through to Number as is, with no
                // substitute for null.
                case 1: return Positive;
                default: return default(Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: MasterId = (int)value; break;
                case 1: Positive = (bool?)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: MasterId = (int)value; break;
                case 1: Positive = (bool?)value; break;
            }
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }

        /// <summary>
        /// The master record is fetched on every access and needs the master repository to be set
        /// first.
        /// </summary>
        public WorldAbilityMaster WorldAbilityMaster => MasterRepository.GetWorldAbility(MasterId);
    }
}
