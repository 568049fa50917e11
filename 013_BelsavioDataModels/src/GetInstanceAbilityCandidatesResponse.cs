/*
 * Class response holding the EquipmentInstanceAbility candidates, registered as instance_abilities
 * at position 0 with a new instance as its factory. Get and Set expose the array by index, and the
 * numeric accessors do nothing because the field is not numeric. SetRepository stores the
 * MasterRepository in _masters before forwarding it to the array, so the response keeps the
 * repository even when InstanceAbilities is null, and the private MasterRepository property reads
 * it back.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class GetInstanceAbilityCandidatesResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        /// <summary>
        /// Stays null until SetRepository runs.
        /// </summary>
        protected MasterRepository _masters;

        public EquipmentInstanceAbility[] InstanceAbilities { get; set; }

        public GetInstanceAbilityCandidatesResponse()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="instanceAbilities">Setter for InstanceAbilities.See also <see cref="InstanceAbilities"/>.</param>
        public GetInstanceAbilityCandidatesResponse(EquipmentInstanceAbility[] instanceAbilities)
        {
            InstanceAbilities = instanceAbilities;
        }

        static GetInstanceAbilityCandidatesResponse()
        {
            TypeRepository.Register(typeof(GetInstanceAbilityCandidatesResponse), new ComplexTypeInfo(typeof(GetInstanceAbilityCandidatesResponse), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(EquipmentInstanceAbility[]), "instance_abilities", 0, false)
            }, -1297933966, () => new GetInstanceAbilityCandidatesResponse(), null));
        }

        object IRecordAccessor.Get(int index)
        {
            if (index == 0)
            {
                return InstanceAbilities;
            }
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            if (index != 0)
            {
                return;
            }
            InstanceAbilities = (EquipmentInstanceAbility[])value;
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
        }

        private MasterRepository MasterRepository => _masters;

        /// <summary>
        /// Being a class, the call updates the shared instance, so every reference sees _masters
        /// set; a second call replaces the stored repository and forwards it again.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (InstanceAbilities != null)
            {
                DependentExtensions.SetRepository<EquipmentInstanceAbility, MasterRepository>(InstanceAbilities, repository);
            }
        }
    }
}
