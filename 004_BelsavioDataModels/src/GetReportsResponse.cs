/*
 * Returns full battle reports as a Report array. The sequence constructor passes each report
 * through DeepClone and collects the results into a new array. The clone constructor sends another
 * response's array back through that path. Index 0 is registered with TypeRepository and used by
 * both accessors. The two SetRepository overloads keep their repository in a separate field and
 * pass it on to the array when one is present.
 */
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    /// <summary>
    /// <see cref="GetReportsRequest"/> に対する応答型
    /// </summary>
    public class GetReportsResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        /// <summary>
        /// Each field is filled only by the SetRepository overload of its type.
        /// </summary>
        protected MasterRepository _masters;
        protected SyncRepository _inventories;

        /// <summary>
        /// 戦闘報告
        /// </summary>
        public Report[] Reports
        {
            get;
            set;
        } = default;

        /// <summary>
        /// new instance
        /// </summary>
        public GetReportsResponse()
        {

        }

        /// <summary>
        /// new instance
        /// </summary>
        /// <param name="reports"><see cref="Reports"/>戦闘報告</param>
        public GetReportsResponse(global::System.Collections.Generic.IEnumerable<Report> reports)
        {
            // Null input leaves Reports null, while an empty sequence yields an empty array.
            if (reports is not null) this.Reports = reports.Select(a => a.DeepClone()).ToArray();
        }
    
        /// <summary>
        /// clone constructor
        /// </summary>
        public GetReportsResponse(GetReportsResponse x) : this(x.Reports)
        { 
        
        }

        // for serialization 
        static GetReportsResponse()
        { 
            // Registration name and index must stay in step with the Get and Set cases.
            TypeRepository.Register(typeof(GetReportsResponse), new ComplexTypeInfo(type: typeof(GetReportsResponse), fields: new RecordFieldInfo[]{new RecordFieldInfo(fieldType: typeof(Report[]), name: "reports", index: 0), }, hashCode: -905183817, creator: New));
        }
    
        // for serialization
        private static GetReportsResponse New() => new GetReportsResponse();
    
        // for serialization
        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0: return Reports;
            }
            // Indices other than 0 return null.
            return null;
        }

        // for serialization
        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
                // The array is stored by reference, without the per-element DeepClone used in the
                // constructor.
                case 0: this.Reports = (Report[])value;
                    break;
            }
        }
    
        // deserialization helper for client
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            // Forwarding happens only if Reports is already set; an array assigned afterwards does
            // not receive this repository.
            _masters = repository;
            if (this.Reports != null) this.Reports.SetRepository(repository);
        }

        // deserialization helper for server
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            // Mirrors the master overload, but keeps the sync repository in _inventories.
            _inventories = repository;
            if (this.Reports != null) this.Reports.SetRepository(repository);
        }
    }
}
