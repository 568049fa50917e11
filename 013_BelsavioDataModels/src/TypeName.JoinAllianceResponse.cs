/*
 * Returns the result of a join-alliance request as a struct with two fields, the alliance detail
 * at index 0 and the sync differences at index 1, registered with TypeRepository for reading and
 * writing by index. Callers hand SyncRepository and MasterRepository to both fields through
 * IDependent, and each null field is skipped. Only Sync feeds ISyncDifferenceResponse.Items;
 * Detail never adds items there. Neither field is numeric, so the number accessor returns
 * default(Number) and ignores writes.
 */
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    #region 構造体(Struct)
    /// <summary>
    /// 連合加入申請レスポンス
    /// </summary>
    public struct RequestJoinAllianceResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>, ISyncDifferenceResponse
    {
        #region プロパティ (public)
        /// <summary>
        /// 連合詳細
        /// </summary>
        public AllianceDetail Detail { get; set; }
        /// <summary>
        /// 同期差分データ群
        /// </summary>
        public SyncDifferences Sync { get; set; }
        #endregion // プロパティ (public)
        #region コンストラクタ (constructors)
        /// <summary>
        /// 引数を持つ構築子
        /// </summary>
        /// <param name="detail">連合詳細</param>
        /// <param name="sync">同期差分データ群</param>
        public RequestJoinAllianceResponse(AllianceDetail detail, SyncDifferences sync) : this()
        {
            this.Detail = detail;
            this.Sync = sync;
        }
        /// <summary>
        /// 型情報の登録
        /// </summary>
        static RequestJoinAllianceResponse()
        {
            var fields = new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(AllianceDetail), "detail", 0, false),
                new RecordFieldInfo(typeof(SyncDifferences), "sync", 1, false),
            };
            // The factory gives a zeroed struct whose Detail and Sync stay at their defaults until
            // Set fills them. Every consumer below checks each field for null before using it.
            TypeRepository.Register(typeof(RequestJoinAllianceResponse), new ComplexTypeInfo(typeof(RequestJoinAllianceResponse), fields, -276290534, () => default(RequestJoinAllianceResponse), null));
        }
        #endregion
        #region IRecordAccessor 実装
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return this.Detail;
                case 1: return this.Sync;
            }
            return null;
        }
        /// <summary>
        /// A value of the wrong type for its index throws InvalidCastException, and an unknown
        /// index changes nothing.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: this.Detail = (AllianceDetail)value; break;
                case 1: this.Sync = (SyncDifferences)value; break;
            }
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
        #region IDependent 実装
        /// <summary>
        /// Detail and Sync each receive the same repository independently, so a null in one does
        /// not stop the other from being set up.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            if (this.Detail != null)
                DependentExtensions.SetRepository<SyncRepository>(this.Detail, repository);
            if (this.Sync != null)
                DependentExtensions.SetRepository<SyncRepository>(this.Sync, repository);
        }
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            if (this.Detail != null)
                DependentExtensions.SetRepository<MasterRepository>(this.Detail, repository);
            if (this.Sync != null)
                DependentExtensions.SetRepository<MasterRepository>(this.Sync, repository);
        }
        #endregion // IDependent 実装
        #region ISyncDifferenceResponse 実装
        /// <summary>
        /// 差分データ群
        /// </summary>
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            // Items streams whatever Sync.GetSyncDifferenceItems yields, in that order, and yields
            // nothing when Sync is null. The iterator runs on a copy of the struct taken at the
            // call, so a later change to Sync is not seen by an enumeration already obtained.
            get
            {
                if (this.Sync != null)
                    foreach (var e in this.Sync.GetSyncDifferenceItems())
                        yield return e;
            }
        }
        #endregion // ISyncDifferenceResponse 実装
    }
    #endregion // 構造体(Struct)
}
