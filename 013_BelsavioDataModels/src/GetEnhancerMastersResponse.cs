/*
 * Holds the EnhancerMaster array returned for an enhancer masters request, registered as field
 * "masters" at index 0 and reached by Get and Set at that index. Unlike the equipment masters
 * response, it takes both a SyncRepository and a MasterRepository and forwards each to the
 * elements of a non-null array. The Number accessors have nothing to serve.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels {
    public struct GetEnhancerMastersResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository> {
        public EnhancerMaster[] Masters { get; set; }

        public GetEnhancerMastersResponse(EnhancerMaster[] masters) {
            Masters = masters;
        }

        static GetEnhancerMastersResponse() {
            TypeRepository.Register(typeof(GetEnhancerMastersResponse), new ComplexTypeInfo(
                typeof(GetEnhancerMastersResponse),
                new[] {
                    new RecordFieldInfo(typeof(EnhancerMaster[]), "masters", 0, false)
                },
                1107703323,
                () => default(GetEnhancerMastersResponse),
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
            Masters = (EnhancerMaster[])value;
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value) {
        }

        /// <summary>
        /// A null array is skipped. A non-null array goes to the array overload of
        /// DependentExtensions.SetRepository.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository) {
            if (Masters != null) DependentExtensions.SetRepository<EnhancerMaster, SyncRepository>(Masters, repository);
        }

        /// <summary>
        /// Works like the SyncRepository path. Call both when the elements need both repositories,
        /// since neither call makes the other.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
            if (Masters != null) DependentExtensions.SetRepository<EnhancerMaster, MasterRepository>(Masters, repository);
        }
    }
}
