/*
 * Serves as the abstract base for conditions that are checked against a SyncRepository through
 * IsEnough. New turns a CityNpcConditionType into an empty instance of the matching subclass. The
 * static constructor registers the base with no fields of its own and lists the four subclasses.
 * The base holds the MasterRepository received through SetRepository, and subclasses read it
 * through the protected MasterRepository property.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public abstract class CityNpcCondition : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        protected MasterRepository _masters = null;

        /// <summary>
        /// Any value without a case, including one outside the enum's defined members, falls back
        /// to a Stronghold condition rather than failing.
        /// </summary>
        public static CityNpcCondition New(CityNpcConditionType disc)
        {
            switch (disc)
            {
                case CityNpcConditionType.Stronghold: return new CityNpcConditionStronghold();
                case CityNpcConditionType.NpcMessage: return new CityNpcConditionNpcMessage();
                case CityNpcConditionType.WorldAbility: return new CityNpcConditionWorldAbility();
                case CityNpcConditionType.ValiantTemplate: return new CityNpcConditionValiantTemplate();
            }
            return new CityNpcConditionStronghold();
        }
        
        public abstract bool IsEnough(SyncRepository repository, bool? isRead);
        
        /// <summary>
        /// The base returns the enum's default value; each of the four subclasses overrides it with
        /// its own type.
        /// </summary>
        public virtual CityNpcConditionType Discriminator => default;

        static CityNpcCondition()
        {
            TypeRepository.Register(typeof(CityNpcCondition),
                new MergedBaseTypeInfo(
                    typeof(CityNpcCondition),
                    new RecordFieldInfo[0],
                    3048378829ul,
                    new[]
                    {
                        typeof(CityNpcConditionStronghold),
                        typeof(CityNpcConditionNpcMessage),
                        typeof(CityNpcConditionWorldAbility),
                        typeof(CityNpcConditionValiantTemplate),
                    }));
        }

        /// <summary>
        /// The base declares no fields, so its accessors return null or default(Number), and its
        /// setters ignore every index.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
        }

        /// <summary>
        /// Returns null until SetRepository has run, so subclass members that read master data need
        /// the repository set first.
        /// </summary>
        protected MasterRepository MasterRepository => _masters;

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }
    }
}
