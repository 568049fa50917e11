/*
 * Returns battle report outlines as a Report array. The sequence constructor passes each element
 * through DeepClone and collects the results into a new array. The clone constructor feeds another
 * response's array back through that same path. The single field is registered at index 0 for
 * IRecordAccessor access. Both SetRepository overloads keep a repository and pass it on to the
 * array when one exists.
 */
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    /// <summary>
    /// <see cref="GetReportOutlinesRequest"/> に対する応答型
    /// </summary>
    public class GetReportOutlinesResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        /// <summary>
        /// Set only by the SetRepository overload of the matching type.
        /// </summary>
        protected MasterRepository _masters;
        protected SyncRepository _inventories;

        /// <summary>
        /// 戦闘報告
        /// </summary>
        public Report[] Outlines
        {
            get;
            set;
        } = default;

        /// <summary>
        /// new instance
        /// </summary>
        public GetReportOutlinesResponse()
        {

        }

        /// <summary>
        /// new instance
        /// </summary>
        /// <param name="outlines"><see cref="Outlines"/>戦闘報告</param>
        public GetReportOutlinesResponse(global::System.Collections.Generic.IEnumerable<Report> outlines)
        {
            // A null sequence leaves Outlines null; an empty sequence gives an empty array, so
            // null and empty stay distinct.
            if (outlines is not null) this.Outlines = outlines.Select(a => a.DeepClone()).ToArray();
        }
    
        /// <summary>
        /// clone constructor
        /// </summary>
        public GetReportOutlinesResponse(GetReportOutlinesResponse x) : this(x.Outlines)
        { 
        
        }

        // for serialization 
        static GetReportOutlinesResponse()
        { 
            // The name and index registered here must match the cases in Get and Set.
            TypeRepository.Register(typeof(GetReportOutlinesResponse), new ComplexTypeInfo(type: typeof(GetReportOutlinesResponse), fields: new RecordFieldInfo[]{new RecordFieldInfo(fieldType: typeof(Report[]), name: "outlines", index: 0), }, hashCode: 1357431435, creator: New));
        }
    
        // for serialization
        private static GetReportOutlinesResponse New() => new GetReportOutlinesResponse();
    
        // for serialization
        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0: return Outlines;
            }
            // Any index other than 0 returns null.
            return null;
        }

        // for serialization
        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
                // The incoming array reference is kept as-is, without the per-element DeepClone
                // the constructor does.
                case 0: this.Outlines = (Report[])value;
                    break;
            }
        }
    
        // deserialization helper for client
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            // SetRepository is called on the whole array; when Outlines is null nothing is
            // forwarded, and an array assigned later gets no repository.
            _masters = repository;
            if (this.Outlines != null) this.Outlines.SetRepository(repository);
        }

        // deserialization helper for server
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            // Same as the master overload, but the sync repository goes to _inventories.
            _inventories = repository;
            if (this.Outlines != null) this.Outlines.SetRepository(repository);
        }
    }
}
