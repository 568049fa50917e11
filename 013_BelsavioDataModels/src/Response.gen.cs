/*
 * Holds the result of an alliance administration request: the administered alliance's detail and a
 * set of sync differences. The struct registers itself with TypeRepository and exposes both fields
 * at indices 0 and 1 through IRecordAccessor. It also forwards a SyncRepository or
 * MasterRepository to each non-null field and presents the sync differences as the item sequence
 * of ISyncDifferenceResponse. The repository calls only reach fields that are already set, so they
 * must come after Detail and Sync are assigned.
 */
namespace Belsavio.DataModels {
    using System.Collections.Generic;
    using GeneratedCommon;
    using GeneratedCommon.Reflection;
    using GeneratedCommon.Repository;

    /// <summary>
    /// Return data collection of administered alliance.
    /// </summary>
    public struct AdministerAllianceResponse : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor, GeneratedCommon.IDependent<SyncRepository>, GeneratedCommon.IDependent<MasterRepository>, GeneratedCommon.Repository.ISyncDifferenceResponse {
        /// <summary>
        /// Detail data of be administered alliance.
        /// </summary>
        public AllianceDetail Detail { get; set; }

        /// <summary>
        /// Data collection that is out of date.
        /// </summary>
        public SyncDifferences Sync { get; set; }

        public AdministerAllianceResponse(AllianceDetail detail, SyncDifferences sync) {
            this.Detail = detail;
            this.Sync = sync;
        }

        static AdministerAllianceResponse() {
            // The factory yields default(AdministerAllianceResponse), in which Detail and Sync are
            // both null.
            TypeRepository.Register(typeof(AdministerAllianceResponse), new ComplexTypeInfo(typeof(AdministerAllianceResponse), new RecordFieldInfo[]{new RecordFieldInfo(typeof(AllianceDetail), "detail", 0, false), new RecordFieldInfo(typeof(SyncDifferences), "sync", 1, false)}, -542627935, () => default(AdministerAllianceResponse), null));
        }

        object IRecordAccessor.Get(int index){
            switch (index) {
            case 0:
                return this.Detail;
            case 1:
                return this.Sync;
            default:
                return null;
            }
        }

        GeneratedCommon.Serialization.Number IRecordNumberAccessor.GetNumber(int index){
            switch (index) {
            default:
                return default(GeneratedCommon.Serialization.Number);
            }
        }

        /// <summary>
        /// As a struct reached through an interface, these writes land in the boxed copy that
        /// received the call, and the caller must keep using that copy to see them.
        /// </summary>
        void IRecordAccessor.Set(int index, object value){
            switch (index) {
            case 0:
                this.Detail = (AllianceDetail)value;
                break;
            case 1:
                this.Sync = (SyncDifferences)value;
                break;
            default:
                break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value){
            switch (index) {
            default:
                break;
            }
        }

        /// <summary>
        /// Each field receives the repository through DependentExtensions rather than by a direct
        /// call, and a null field is skipped; a field assigned after this call does not receive the
        /// repository.
        /// </summary>
        void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository) {
            if (this.Detail != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository<SyncRepository>(this.Detail, repository);
            if (this.Sync != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository<SyncRepository>(this.Sync, repository);
        }

        /// <summary>
        /// This does the same forwarding as the SyncRepository overload, but the two interfaces are
        /// independent, so a caller that needs both repositories has to make both calls.
        /// </summary>
        void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
            if (this.Detail != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository<MasterRepository>(this.Detail, repository);
            if (this.Sync != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository<MasterRepository>(this.Sync, repository);
        }
        /// <summary>
        /// As an iterator, this runs nothing until the first MoveNext, and because an iterator in a
        /// struct captures a copy of the struct, Sync is the value it held when Items was read. A
        /// null Sync yields an empty sequence instead of throwing.
        /// </summary>
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items {
            get {
                if (this.Sync != null) {
                    foreach (var item in this.Sync.GetSyncDifferenceItems()) {
                        yield return item;
                    }
                }
            }
        }
    }
}
