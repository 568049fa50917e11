/*
 * Carries the job id for an alliance help request as a one-field struct and registers its record
 * layout with TypeRepository so generic code can create, read and write it by field index. The
 * layout declares job_id at index 0. Both accessor pairs map index 0 to JobId and ignore every
 * other index.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    #region 構造体(Struct)
    /// <summary>
    /// 連合助力願望リクエスト
    /// </summary>
    public struct RequestAllianceHelpRequest : IRecordAccessor, IRecordNumberAccessor
    {
        #region プロパティ (public)
        /// <summary>
        /// 仕事ID
        /// </summary>
        public int JobId { get; set; }
        #endregion

        #region コンストラクタ (constructors)
        /// <summary>
        /// 引数を持つ構築子
        /// </summary>
        /// <param name="jobId">仕事ID</param>
        public RequestAllianceHelpRequest(int jobId) : this()
        {
            // Chaining to this() zeroes the struct before JobId is set, which C# versions before
            // 11 require before an auto-property can be assigned inside a struct constructor.
            this.JobId = jobId;
        }
        /// <summary>
        /// 型情報の登録
        /// </summary>
        static RequestAllianceHelpRequest()
        {
            // A struct's static constructor runs on an explicit constructor call or a static
            // member access; creating the value with default(...) does not run it.
            var fields = new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(int), "job_id", 0, true),
            };
            // The registered factory returns an all-zero struct, so an instance built through the
            // registry has JobId 0 until Set fills it.
            TypeRepository.Register(typeof(RequestAllianceHelpRequest), new ComplexTypeInfo(typeof(RequestAllianceHelpRequest), fields, -2060448564, () => default(RequestAllianceHelpRequest), null));
        }
        #endregion

        #region IRecordAccessor 実装
        object IRecordAccessor.Get(int index)
        {
            if (index == 0)
                return this.JobId;
            return null;
        }
        void IRecordAccessor.Set(int index, object value)
        {
            if (index == 0)
                this.JobId = (int)value;
        }
        #endregion // IRecordAccessor 実装

        #region IRecordNumberAccessor 実装
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            if (index == 0)
                return (Number)this.JobId;
            return default(Number);
        }
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            if (index == 0)
                this.JobId = (int)value;
        }
        #endregion // IRecordNumberAccessor 実装
    }
    #endregion // 構造体(Struct)
}
