/*
 * Returns the EffectiveTitleMaster array for an effective title masters request under field
 * "masters" at index 0. The factory given to TypeRepository returns default, so a record built
 * that way holds a null array until Set fills index 0. Only a MasterRepository is passed in:
 * SetRepository forwards it to the elements when the array is not null. The Number accessors do
 * nothing.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels {
    public struct GetEffectiveTitleMastersResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository> {
        public EffectiveTitleMaster[] Masters { get; set; }

        public GetEffectiveTitleMastersResponse(EffectiveTitleMaster[] masters) {
            Masters = masters;
        }

        static GetEffectiveTitleMastersResponse() {
            TypeRepository.Register(typeof(GetEffectiveTitleMastersResponse), new ComplexTypeInfo(
                typeof(GetEffectiveTitleMastersResponse),
                new[] {
                    new RecordFieldInfo(typeof(EffectiveTitleMaster[]), "masters", 0, false)
                },
                -540584857,
                () => default(GetEffectiveTitleMastersResponse),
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
        /// Assigning replaces the array reference; the old array's elements are left as they were.
        /// </summary>
        void IRecordAccessor.Set(int index, object value) {
            if (index != 0) return;
            Masters = (EffectiveTitleMaster[])value;
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value) {
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
            if (Masters != null) DependentExtensions.SetRepository<EffectiveTitleMaster, MasterRepository>(Masters, repository);
        }
    }
}
