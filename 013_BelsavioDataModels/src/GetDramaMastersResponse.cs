/*
 * Holds the DramaMaster array returned for a drama masters request, registered as field "masters"
 * at index 0. Get and Set pass the array reference itself at that index. The Number accessors do
 * nothing because the record has no numeric field. After loading, SetRepository passes a
 * MasterRepository to the array's elements; this record does not accept a SyncRepository.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels {
    public struct GetDramaMastersResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository> {
        public DramaMaster[] Masters { get; set; }

        public GetDramaMastersResponse(DramaMaster[] masters) {
            Masters = masters;
        }

        static GetDramaMastersResponse() {
            TypeRepository.Register(typeof(GetDramaMastersResponse), new ComplexTypeInfo(
                typeof(GetDramaMastersResponse),
                new[] {
                    new RecordFieldInfo(typeof(DramaMaster[]), "masters", 0, false)
                },
                1199790859,
                () => default(GetDramaMastersResponse),
                null));
        }

        object IRecordAccessor.Get(int index) {
            if (index == 0) return Masters;
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index) {
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value) {
            if (index != 0) return;
            Masters = (DramaMaster[])value;
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value) {
        }

        /// <summary>
        /// A null array is skipped; an empty one still goes to the helper.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
            if (Masters != null) DependentExtensions.SetRepository<DramaMaster, MasterRepository>(Masters, repository);
        }
    }
}
