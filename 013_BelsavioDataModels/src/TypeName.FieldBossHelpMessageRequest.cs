/*
 * Holds the id and message for a field boss help request as a class and registers its two-field
 * record layout with TypeRepository. Index 0 is id and index 1 is message, both in the registered
 * fields and in both IRecordAccessor switches. Only id, the field flagged true, is served by the
 * number accessor.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System;

namespace Belsavio.DataModels
{
    /// <summary>
    /// 専用戦場救援伝言リクエスト
    /// </summary>
    public class RequestFieldBossHelpRequest : IRecordAccessor, IRecordNumberAccessor
    {
        #region プロパティ (public)
        /// <summary>
        /// ID
        /// </summary>
        public Int32 Id { get; set; }
        /// <summary>
        /// メッセージ
        /// </summary>
        public String Message { get; set; }
        #endregion // プロパティ (public)

        #region コンストラクタ (constructors)
        /// <summary>
        /// 引数を持たない構築子
        /// </summary>
        public RequestFieldBossHelpRequest()
        {
        }
        /// <summary>
        /// 引数を持つ構築子
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="message">メッセージ</param>
        public RequestFieldBossHelpRequest(int id, string message)
        {
            this.Id = id;
            this.Message = message;
        }
        /// <summary>
        /// 型情報の登録
        /// </summary>
        static RequestFieldBossHelpRequest()
        {
            var fields = new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(Int32), "id", 0, true),
                new RecordFieldInfo(typeof(String), "message", 1, false),
            };
            // The factory calls the parameterless constructor, so that constructor must remain for
            // the registry to create empty instances, whose Message starts as null.
            TypeRepository.Register(typeof(RequestFieldBossHelpRequest), new ComplexTypeInfo(typeof(RequestFieldBossHelpRequest), fields, -655492213, () => new RequestFieldBossHelpRequest(), null));
        }
        #endregion

        #region IRecordAccessor 実装
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return this.Id;
                case 1: return this.Message;
            }
            return null;
        }
        /// <summary>
        /// An unknown index is ignored. Case 0 throws when value is null or is not a boxed Int32.
        /// Case 1 accepts null and throws for any non-string.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: this.Id = (Int32)value; break;
                case 1: this.Message = (String)value; break;
            }
        }
        #endregion // IRecordAccessor 実装

        #region IRecordNumberAccessor 実装
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            if (index == 0)
                return (Number)this.Id;
            return default(Number);
        }
        /// <summary>
        /// Index 1 is absent because message is not numeric, and GetNumber likewise returns
        /// default(Number) for it.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            if (index == 0)
                this.Id = (Int32)value;
        }
        #endregion // IRecordNumberAccessor 実装
    }
}
