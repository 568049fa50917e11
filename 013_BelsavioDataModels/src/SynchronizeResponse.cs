/*
 * Holds a single SyncResult and exposes it to the record layer as field 0 under the key
 * sync_result. Either repository kind is passed on to it when it is set. Instead of an Items
 * sequence, the struct implements ISyncResultResponse typed on SyncResult.
 */
using GeneratedCommon.Dependency;
using GeneratedCommon.Repository;

namespace Belsavio.DataModels {
#line 1 "Belsavio.DataModels/SynchronizeResponse.belsavio"
    public struct SynchronizeResponse : global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor, global::GeneratedCommon.IDependent<global::Belsavio.DataModels.SyncRepository>, global::GeneratedCommon.IDependent<global::Belsavio.DataModels.MasterRepository>, global::GeneratedCommon.Repository.ISyncResultResponse<SyncResult> {
#line 1 "Belsavio.DataModels/SynchronizeResponse.belsavio"
        public SyncResult SyncResult { get; set; }
#line 1 "Belsavio.DataModels/SynchronizeResponse.belsavio"
        /// <summary>
        /// Stores the argument as it is, without any check.
        /// </summary>
        public SynchronizeResponse(SyncResult syncResult)
#line default
        {
#line 7 "Belsavio.DataModels/SynchronizeResponse.belsavio"
            this.SyncResult = syncResult;
#line default
        }
#line default
#line default
        /// <summary>
        /// Registers the one-field table, whose field type is SyncResult, the same type that Set
        /// casts to.
        /// </summary>
        static SynchronizeResponse() {
            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(SynchronizeResponse), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(SynchronizeResponse), new global::GeneratedCommon.Reflection.RecordFieldInfo[] {
#line 1 "Belsavio.DataModels/SynchronizeResponse.belsavio"
                        new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.SyncResult), "sync_result", 0, false)
#line 11 "Belsavio.DataModels/SynchronizeResponse.belsavio"
                    }, -793216415, () => new SynchronizeResponse(), null));
#line default
        }
        /// <summary>
        /// Index 0 returns SyncResult; every other index returns null.
        /// </summary>
        object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index) {
            switch (index) {
            case 0:
                return this.SyncResult;
            default:
                return null;
            }
        }
        /// <summary>
        /// There are no numeric fields, so every index returns default(Number).
        /// </summary>
        global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index) {
            switch (index) {
            default:
                return default(global::GeneratedCommon.Serialization.Number);
            }
        }
        /// <summary>
        /// Only index 0 is written, and other indexes are ignored. A value that is not a SyncResult
        /// throws InvalidCastException on the cast.
        /// </summary>
        void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value) {
            switch (index) {
            case 0:
                this.SyncResult = (global::Belsavio.DataModels.SyncResult)value;
                break;
            }
        }
        /// <summary>
        /// There are no numeric fields, so every call does nothing.
        /// </summary>
        void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value) {
            switch (index) {
            }
        }
        /// <summary>
        /// Each overload forwards its repository to SyncResult when it is set; a null SyncResult
        /// makes the call do nothing.
        /// </summary>
        void global::GeneratedCommon.IDependent<global::Belsavio.DataModels.SyncRepository>.SetRepository(global::Belsavio.DataModels.SyncRepository repository) {
            if (this.SyncResult != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository(this.SyncResult, repository);
        }
        void global::GeneratedCommon.IDependent<global::Belsavio.DataModels.MasterRepository>.SetRepository(global::Belsavio.DataModels.MasterRepository repository) {
            if (this.SyncResult != null) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository(this.SyncResult, repository);
        }
    }
}
