/*
 * Asks for specific battle reports by their IDs. The constructor passes each ID through DeepClone
 * and collects the results into a new array. The property docs say null, empty, and more than 100
 * IDs cannot be sent, but nothing in this type checks those limits. Index 0 in the registration
 * and in both accessors maps to Ids.
 */
using System.Linq;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    /// <summary>
    /// 戦闘報告を要求する型
    /// </summary>
    public class GetReportsRequest : IRecordAccessor
    {
        /// <summary>
        /// 取得したい戦闘報告のID
        /// | 空配列 | 送信できない|
        /// | null | 送信できない|
        /// | - | - |
        /// | N > 100  | 送信できない|
        /// </summary>
        public ReportId[] Ids
        {
            get;
            set;
        } = default;

        /// <summary>
        /// new instance
        /// </summary>
        public GetReportsRequest()
        {

        }

        /// <summary>
        /// new instance
        /// </summary>
        /// <param name="ids"><see cref="Ids"/>取得したい戦闘報告のID</param>
        public GetReportsRequest(global::System.Collections.Generic.IEnumerable<ReportId> ids)
        {
            // A null argument leaves Ids null, which the docs say cannot be sent; an empty
            // sequence yields an empty array.
            if (ids is not null) this.Ids = ids.Select(a => a.DeepClone()).ToArray();
        }
    
        /// <summary>
        /// clone constructor
        /// </summary>
        public GetReportsRequest(GetReportsRequest x) : this(x.Ids)
        { 
        
        }

        // for serialization 
        static GetReportsRequest()
        { 
            // The field name and index 0 must match the Get and Set cases.
            TypeRepository.Register(typeof(GetReportsRequest), new ComplexTypeInfo(type: typeof(GetReportsRequest), fields: new RecordFieldInfo[]{new RecordFieldInfo(fieldType: typeof(ReportId[]), name: "ids", index: 0), }, hashCode: 1832521232, creator: New));
        }
    
        // for serialization
        private static GetReportsRequest New() => new GetReportsRequest();
    
        // for serialization
        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0: return Ids;
            }
            // Any index other than 0 gives null.
            return null;
        }

        // for serialization
        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
                // Assigned without cloning or any length check, so a 150-element array is stored
                // as readily as a 1-element one.
                case 0: this.Ids = (ReportId[])value;
                    break;
            }
        }
    }
}
