/*
 * Response payload that pairs a SyncDifferences block with a nullable IsMissingJob flag. It passes
 * two repositories and its difference items through to that block. The framework creates it
 * through New and fills fields 0 and 1 through Set. MasterRepository and SyncRepository then
 * arrive through separate SetRepository calls; each is kept in its own field and forwarded to
 * Sync, and ISyncDifferenceResponse.Items reads the items straight from Sync.
 */
using GeneratedCommon.Reflection;
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Repository;
namespace Belsavio.DataModels
{
    public class GetJobCompletionInfoResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>, ISyncDifferenceResponse
    {
        #region Fields
        public SyncDifferences Sync {get;set;}
        /// <summary>
        /// Null, true and false are three distinct states, and the constructor and Set both keep
        /// null as null.
        /// </summary>
        public bool? IsMissingJob {get;set;}
        #endregion
        #region Constructors
        public GetJobCompletionInfoResponse() {}
        public GetJobCompletionInfoResponse(SyncDifferences sync,bool? isMissingJob) {
            if(sync!=null) Sync=sync.DeepClone();
            IsMissingJob=isMissingJob;
        }
        public GetJobCompletionInfoResponse(GetJobCompletionInfoResponse x) : this(x.Sync,x.IsMissingJob) {}
        static GetJobCompletionInfoResponse() {
            TypeRepository.Register(typeof(GetJobCompletionInfoResponse),new ComplexTypeInfo(typeof(GetJobCompletionInfoResponse),
                new RecordFieldInfo[]{
                    new RecordFieldInfo(typeof(SyncDifferences),"sync",0),
                    new RecordFieldInfo(typeof(bool?),"is_missing_job",1),
                    },1212947232,New,null));
        }
        private static GetJobCompletionInfoResponse New() { return new GetJobCompletionInfoResponse(); }
        #endregion
        #region IRecordAccessor
        object IRecordAccessor.Get(int index) {
            switch(index) {
            default: return null;
            case 0: return Sync;
            case 1: return IsMissingJob;}
        }
        void IRecordAccessor.Set(int index, object value) {
            switch(index) {
            default: return;
            case 0: Sync=(SyncDifferences)value; break;
            // Casting null to bool? gives null, so Set can clear the flag.
            case 1: IsMissingJob=(bool?)value; break;
            }
        }
        #endregion
        #region IDependent
        protected MasterRepository _masters;
        protected SyncRepository _inventories;
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
            _masters = repository;
            // Casting to object picks the object overload of the SetRepository extension. A null
            // Sync is skipped, but the repository is still stored.
            if(Sync!=null) ((object)Sync).SetRepository(repository);
        }
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository) {
            _inventories = repository;
            if(Sync!=null) ((object)Sync).SetRepository(repository);
        }
        #endregion
        #region ISyncDifferenceResponse
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items { get {
            // The iterator runs only when enumerated, so Sync is read at that point, not when
            // Items is fetched. A null Sync yields an empty sequence.
            if(Sync!=null) foreach(var a in ((ISyncDifferenceResponse)Sync).Items) yield return a;
        }}
        #endregion
    }
}
