/*
 * Describes a filter for listing battle report outlines, by an optional report box type and an
 * optional protection flag. Per the property docs, null in either one means no filtering on that
 * axis. Both are nullable value types, so the constructors copy them by plain assignment with no
 * cloning. The TypeRepository registration at indices 0 and 1 lines up with the Get and Set
 * switches.
 */
using System;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    /// <summary>
    /// 戦闘報告の一覧を要求する型
    /// </summary>
    public class GetReportOutlinesRequest : IRecordAccessor
    {
        /// <summary>
        /// 取得する戦闘報告の種類
        /// `null` なら全て
        /// </summary>
        public ReportboxType? Type
        {
            get;
            set;
        } = default;

        /// <summary>
        /// 取得する戦闘報告の状態
        /// - true: Protected な戦闘報告のみ
        /// - false: Protected ではない戦闘報告のみ
        /// - null: すべて
        /// </summary>
        public bool? Protection
        {
            get;
            set;
        } = default;

        /// <summary>
        /// new instance
        /// </summary>
        public GetReportOutlinesRequest()
        {

        }

        /// <summary>
        /// new instance
        /// </summary>
        /// <param name="type"><see cref="Type"/>取得する戦闘報告の種類 `null` なら全て</param>
        /// <param name="protection"><see cref="Protection"/>取得する戦闘報告の状態</param>
        public GetReportOutlinesRequest(ReportboxType? type, bool? protection)
        {
            // No validation: null, true and false are all stored as given, and so is any enum
            // value.
            this.Type = type;
            this.Protection = protection;
        }
    
        /// <summary>
        /// clone constructor
        /// </summary>
        public GetReportOutlinesRequest(GetReportOutlinesRequest x) : this(x.Type, x.Protection)
        { 
        
        }

        // for serialization 
        static GetReportOutlinesRequest()
        { 
            // Both fields are registered with nullable types, which matches the nullable casts in
            // Set.
            TypeRepository.Register(typeof(GetReportOutlinesRequest), new ComplexTypeInfo(type: typeof(GetReportOutlinesRequest), fields: new RecordFieldInfo[]{new RecordFieldInfo(fieldType: typeof(ReportboxType?), name: "type", index: 0), new RecordFieldInfo(fieldType: typeof(bool?), name: "protection", index: 1), }, hashCode: 2141765400, creator: New));
        }
    
        // for serialization
        private static GetReportOutlinesRequest New() => new GetReportOutlinesRequest();
    
        // for serialization
        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0: return Type;
                case 1: return Protection;
            }
            // Indices other than 0 and 1 return null, and that looks the same as an unset filter.
            return null;
        }

        // for serialization
        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
                // A cast to a nullable enum accepts null; a boxed value of another type throws
                // InvalidCastException.
                case 0: this.Type = (ReportboxType?)value;
                    break;
                case 1: this.Protection = (bool?)value;
                    break;
            }
        }
    }
}
