/*
 * Carries the frontend info returned from a token request as a one-field struct, with info at
 * index 0, and registers that layout with TypeRepository. IRecordAccessor reads and writes Info at
 * index 0. The field is not numeric, so GetNumber returns default(Number) for every index and
 * SetNumber does nothing.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    #region 構造体(Struct)
    /// <summary>
    /// トークンレスポンス
    /// </summary>
    public struct RequestTokenResponse : IRecordAccessor, IRecordNumberAccessor
    {
        #region プロパティ (public)
        /// <summary>
        /// 情報
        /// </summary>
        public FrontendInfo Info { get; set; }
        #endregion

        #region コンストラクタ (constructors)
        /// <summary>
        /// 引数を持つ構築子
        /// </summary>
        /// <param name="info">情報</param>
        public RequestTokenResponse(FrontendInfo info) : this()
        {
            // Chaining to this() zeroes the struct before Info is set, as struct constructors in
            // C# before 11 require for auto-properties.
            this.Info = info;
        }
        /// <summary>
        /// 型情報の登録
        /// </summary>
        static RequestTokenResponse()
        {
            var fields = new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(FrontendInfo), "info", 0, false),
            };
            TypeRepository.Register(typeof(RequestTokenResponse), new ComplexTypeInfo(typeof(RequestTokenResponse), fields, 864294231, () => default(RequestTokenResponse), null));
        }
        #endregion

        #region IRecordAccessor 実装
        object IRecordAccessor.Get(int index)
        {
            if (index == 0)
                return this.Info;
            return null;
        }
        /// <summary>
        /// Any index but 0 is ignored. Unlike RequestJoinAllianceResponse, this type implements no
        /// IDependent, so Info is never handed a repository through it.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            if (index == 0)
                this.Info = (FrontendInfo)value;
        }
        #endregion // IRecordAccessor 実装

        #region IRecordNumberAccessor 実装
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            return default(Number);
        }
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
        }
        #endregion // IRecordNumberAccessor 実装
    }
    #endregion // 構造体(Struct)
}
