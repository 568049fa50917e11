/*
 * Returns the EquipmentMaster array for an equipment masters request under field "masters" at
 * index 0, which Get and Set read and replace as a whole. Only a MasterRepository is accepted:
 * SetRepository forwards it to the elements when the array is not null and does nothing when it is
 * null. The Number accessors are empty because no field is numeric.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels {
    public struct GetEquipmentMastersResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository> {
        public EquipmentMaster[] Masters { get; set; }

        public GetEquipmentMastersResponse(EquipmentMaster[] masters) {
            Masters = masters;
        }

        static GetEquipmentMastersResponse() {
            TypeRepository.Register(typeof(GetEquipmentMastersResponse), new ComplexTypeInfo(
                typeof(GetEquipmentMastersResponse),
                new[] {
                    new RecordFieldInfo(typeof(EquipmentMaster[]), "masters", 0, false)
                },
                1797775499,
                () => default(GetEquipmentMastersResponse),
                null));
        }

        object IRecordAccessor.Get(int index) {
            if (index == 0) return Masters;
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index) {
            return default(Number);
        }

        /// <summary>
        /// The cast throws on a value of another type; null clears the array.
        /// </summary>
        void IRecordAccessor.Set(int index, object value) {
            if (index != 0) return;
            Masters = (EquipmentMaster[])value;
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value) {
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
            if (Masters != null) DependentExtensions.SetRepository<EquipmentMaster, MasterRepository>(Masters, repository);
        }
    }
}
