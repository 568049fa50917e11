/*
 * Wraps the job changes returned for an alliance help request in a struct whose single field, jobs
 * at index 0, holds a SyncDifference<Job>. Generic code reads and writes that field through the
 * IRecordAccessor index. The two IDependent implementations hand SyncRepository and
 * MasterRepository down to the job data. ISyncDifferenceResponse.Items lists the job changes when
 * there are any. There is no numeric field, so the number accessor returns default(Number) and
 * ignores writes.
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
    /// 連合助力願望レスポンス
    /// </summary>
    public struct RequestAllianceHelpResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>, ISyncDifferenceResponse
    {
        #region プロパティ (public)
        /// <summary>
        /// 仕事データ群
        /// </summary>
        public SyncDifference<Job> Jobs { get; set; }
        #endregion // プロパティ (public)
        #region コンストラクタ (constructors)
        /// <summary>
        /// 引数を持つ構築子
        /// </summary>
        /// <param name="jobs">仕事データ群</param>
        public RequestAllianceHelpResponse(SyncDifference<Job> jobs) : this()
        {
            this.Jobs = jobs;
        }
        /// <summary>
        /// 型情報の登録
        /// </summary>
        static RequestAllianceHelpResponse()
        {
            var fields = new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(SyncDifference<Job>), "jobs", 0, false),
            };
            TypeRepository.Register(typeof(RequestAllianceHelpResponse), new ComplexTypeInfo(typeof(RequestAllianceHelpResponse), fields, -519865433, () => default(RequestAllianceHelpResponse), null));
        }
        #endregion
        #region IRecordAccessor 実装
        object IRecordAccessor.Get(int index)
        {
            if (index == 0)
                return this.Jobs;
            return null;
        }
        /// <summary>
        /// These are explicit interface implementations on a struct, so calling Set through the
        /// interface writes into the boxed copy, not into any unboxed local the caller still holds.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            if (index == 0)
                this.Jobs = (SyncDifference<Job>)value;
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
        /// A null Jobs is skipped, so a response without job changes can still receive repositories
        /// without failing.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            if (this.Jobs != null)
                DependentExtensions.SetRepository<SyncRepository>(this.Jobs, repository);
        }
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            if (this.Jobs != null)
                DependentExtensions.SetRepository<MasterRepository>(this.Jobs, repository);
        }
        #endregion // IDependent 実装
        #region ISyncDifferenceResponse 実装
        /// <summary>
        /// 差分データ群
        /// </summary>
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            // The getter is an iterator that yields a single item named "Jobs" only when Jobs is
            // non-null, so a response without jobs gives an empty sequence. As a struct iterator,
            // it works on a copy of the struct taken when the getter is called.
            get
            {
                if (this.Jobs != null)
                    yield return new SyncDifferenceItem("Jobs", this.Jobs);
            }
        }
        #endregion // ISyncDifferenceResponse 実装
    }
    #endregion // 構造体(Struct)
}
