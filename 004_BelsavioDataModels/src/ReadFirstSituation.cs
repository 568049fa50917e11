/*
 * Models the request and result of starting the situation route registration: the request carries
 * one integer id, and the result carries only a sync difference set. Each class registers a field
 * layout with TypeRepository whose indexes line up with its IRecordAccessor Get and Set switches.
 * The result forwards master and sync repositories to Sync and passes Sync's items through
 * unchanged.
 */
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Common;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using UniRx;

// ReSharper disable UseObjectOrCollectionInitializer
// ReSharper disable UsePatternMatching
namespace Belsavio.DataModels
{
    /// <summary>シチュエーション導線登録の開始要求データです。</summary>
    public class ReadFirstSituationRequest : IRecordAccessor
    {
        /// <summary>id。(指定するチュートリアルグループ)</summary>
        public int Id { get; set; }

        public ReadFirstSituationRequest() { }
        public ReadFirstSituationRequest(int id)
        {
            Id = id;
        }
        /// <summary>
        /// Copy constructor; a null x throws NullReferenceException when x.Id is read.
        /// </summary>
        public ReadFirstSituationRequest(ReadFirstSituationRequest x) : this(x.Id) { }

        static ReadFirstSituationRequest()
        {
            // Field "id" is declared at index 0, the same index Get and Set test for, so
            // renumbering one side without the other breaks record access.
            TypeRepository.Register(typeof(ReadFirstSituationRequest), new ComplexTypeInfo(typeof(ReadFirstSituationRequest), new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0),
            }, 1125202041, New, null));
        }

        private static ReadFirstSituationRequest New() => new ReadFirstSituationRequest();

        object IRecordAccessor.Get(int index)
        {
            if (index == 0) return Id;
            // Id is an int and can never be null, so a null result here always means the index was
            // not 0.
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            if (index == 0) Id = (int)value;
        }
    }

    /// <summary>シチュエーション導線登録の開始結果です。</summary>
    public class ReadFirstSituationResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>, ISyncDifferenceResponse
    {
        protected MasterRepository _masters;
        protected SyncRepository _inventories;

        /// <summary>sync。</summary>
        public SyncDifferences Sync { get; set; }

        public ReadFirstSituationResponse() { }
        public ReadFirstSituationResponse(SyncDifferences sync)
        {
            // The copy constructor passes x.Sync here, so copying a response that has no Sync
            // leaves the copy's Sync null too.
            if (!ReferenceEquals(sync, null)) Sync = sync.DeepClone();
        }
        public ReadFirstSituationResponse(ReadFirstSituationResponse x) : this(x.Sync) { }

        static ReadFirstSituationResponse()
        {
            TypeRepository.Register(typeof(ReadFirstSituationResponse), new ComplexTypeInfo(typeof(ReadFirstSituationResponse), new[]
            {
                new RecordFieldInfo(typeof(SyncDifferences), "sync", 0),
            }, 981878004, New, null));
        }

        private static ReadFirstSituationResponse New() => new ReadFirstSituationResponse();

        object IRecordAccessor.Get(int index)
        {
            if (index == 0) return Sync;
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            // A null value clears Sync, and a value of any other type throws InvalidCastException.
            if (index == 0) Sync = (SyncDifferences)value;
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Sync != null) DependentExtensions.SetRepository<MasterRepository>(Sync, repository);
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            // The repository field is set even when Sync is null, so the repository is kept
            // whether or not anything is forwarded.
            if (Sync != null) DependentExtensions.SetRepository<SyncRepository>(Sync, repository);
        }

        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                if (Sync != null)
                    foreach (var item in ((ISyncDifferenceResponse)Sync).Items)
                        yield return item;
            }
        }
    }
}
