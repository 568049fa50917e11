/*
 * Returns the single battle report found for a shared-report request. The constructor stores what
 * DeepClone returns when the report is not null. The clone constructor sends another response's
 * report through that same path. The field is registered at index 0. The two SetRepository
 * overloads keep their repository and pass it on to Report when it is set, so they must run after
 * Report is filled.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    /// <summary>
    /// <see cref="GetSharedReportRequest"/> に対する応答型
    /// </summary>
    public class GetSharedReportResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        /// <summary>
        /// Each is filled only by the matching SetRepository overload.
        /// </summary>
        protected MasterRepository _masters;
        protected SyncRepository _inventories;

        /// <summary>
        /// 戦闘報告
        /// </summary>
        public Report Report
        {
            get;
            set;
        } = default;

        /// <summary>
        /// new instance
        /// </summary>
        public GetSharedReportResponse()
        {

        }

        /// <summary>
        /// new instance
        /// </summary>
        /// <param name="report"><see cref="Report"/>戦闘報告</param>
        public GetSharedReportResponse(Report report)
        {
            // A null report leaves Report null; there is no empty fallback.
            if (report is not null) this.Report = report.DeepClone();
        }
    
        /// <summary>
        /// clone constructor
        /// </summary>
        public GetSharedReportResponse(GetSharedReportResponse x) : this(x.Report)
        { 
        
        }

        // for serialization 
        static GetSharedReportResponse()
        { 
            // Name and index 0 must stay in step with the accessor cases.
            TypeRepository.Register(typeof(GetSharedReportResponse), new ComplexTypeInfo(type: typeof(GetSharedReportResponse), fields: new RecordFieldInfo[]{new RecordFieldInfo(fieldType: typeof(Report), name: "report", index: 0), }, hashCode: 1683989928, creator: New));
        }
    
        // for serialization
        private static GetSharedReportResponse New() => new GetSharedReportResponse();
    
        // for serialization
        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0: return Report;
            }
            // Unknown indices return null.
            return null;
        }

        // for serialization
        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
                // The report is stored as received, without the DeepClone the constructor uses.
                case 0: this.Report = (Report)value;
                    break;
            }
        }
    
        // deserialization helper for client
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            // When Report is null the repository is only kept here, and a report assigned
            // afterwards does not receive it.
            _masters = repository;
            if (this.Report != null) this.Report.SetRepository(repository);
        }

        // deserialization helper for server
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            // Same forwarding as the master overload, with the sync repository kept in
            // _inventories.
            _inventories = repository;
            if (this.Report != null) this.Report.SetRepository(repository);
        }
    }
}
