/*
 * Carries the alliance id for a request to join an alliance as a one-field struct and registers
 * its layout, alliance_id at index 0, with TypeRepository. Both accessor pairs map index 0 to
 * AllianceId. For any other index, Get returns null, GetNumber returns default(Number), and the
 * setters do nothing.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    #region 構造体(Struct)
    /// <summary>
    /// 連合加入申請リクエスト
    /// </summary>
    public struct RequestJoinAllianceRequest : IRecordAccessor, IRecordNumberAccessor
    {
        #region プロパティ (public)
        /// <summary>
        /// 連合ID
        /// </summary>
        public int AllianceId { get; set; }
        #endregion // プロパティ (public)

        #region コンストラクタ (constructors)
        /// <summary>
        /// 引数を持つ構築子
        /// </summary>
        /// <param name="allianceId">連合ID</param>
        public RequestJoinAllianceRequest(int allianceId) : this()
        {
            // Chaining to this() zeroes the struct first, which C# before 11 needs before an
            // auto-property can be set in a struct constructor.
            this.AllianceId = allianceId;
        }
        /// <summary>
        /// 型情報の登録
        /// </summary>
        static RequestJoinAllianceRequest()
        {
            var fields = new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(int), "alliance_id", 0, true),
            };
            TypeRepository.Register(typeof(RequestJoinAllianceRequest), new ComplexTypeInfo(typeof(RequestJoinAllianceRequest), fields, -156392627, () => default(RequestJoinAllianceRequest), null));
        }
        #endregion

        #region IRecordAccessor 実装
        object IRecordAccessor.Get(int index)
        {
            if (index == 0)
                return this.AllianceId;
            return null;
        }
        /// <summary>
        /// Set through the interface acts on the boxed struct, so a caller holding an unboxed copy
        /// does not see the new AllianceId.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            if (index == 0)
                this.AllianceId = (int)value;
        }
        #endregion // IRecordAccessor 実装

        #region IRecordNumberAccessor 実装
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            if (index == 0)
                return (Number)this.AllianceId;
            return default(Number);
        }
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            if (index == 0)
                this.AllianceId = (int)value;
        }
        #endregion // IRecordNumberAccessor 実装
    }
    #endregion // 構造体(Struct)
}
