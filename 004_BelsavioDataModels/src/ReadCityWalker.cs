/*
 * Models the request and result of starting a city walker: the request holds one integer id, and
 * the result holds a sync difference set and an optional reward flag. Both classes register their
 * field layout with TypeRepository in a static constructor and read or write fields by index
 * through IRecordAccessor, so each RecordFieldInfo index must match a case in Get and Set. The
 * result hands any master or sync repository it receives down to Sync and exposes Sync's items as
 * its own.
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
    /// <summary>街ウォーカーの開始要求データです。</summary>
    public class ReadCityWalkerRequest : IRecordAccessor
    {
        /// <summary>id。(街ウォーカーid)</summary>
        public int Id { get; set; }

        public ReadCityWalkerRequest() { }
        public ReadCityWalkerRequest(int id)
        {
            Id = id;
        }
        public ReadCityWalkerRequest(ReadCityWalkerRequest x) : this(x.Id) { }

        static ReadCityWalkerRequest()
        {
            // A static constructor runs once, before the first instance is created or a static
            // member is used, so this layout is registered only when the type is first touched.
            // New is passed as the delegate that builds a blank instance.
            TypeRepository.Register(typeof(ReadCityWalkerRequest), new ComplexTypeInfo(typeof(ReadCityWalkerRequest), new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0),
            }, -377498894, New, null));
        }

        private static ReadCityWalkerRequest New() => new ReadCityWalkerRequest();

        object IRecordAccessor.Get(int index)
        {
            if (index == 0) return Id;
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            // Unboxing to int means a null value throws NullReferenceException and a boxed long
            // throws InvalidCastException; any index other than 0 is silently ignored.
            if (index == 0) Id = (int)value;
        }
    }

    /// <summary>街ウォーカーの開始結果です。</summary>
    public class ReadCityWalkerResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>, ISyncDifferenceResponse
    {
        protected MasterRepository _masters;
        protected SyncRepository _inventories;

        /// <summary>sync。</summary>
        public SyncDifferences Sync { get; set; }
        /// <summary>has_reward。(報酬の有無)</summary>
        public bool? HasReward { get; set; }

        public ReadCityWalkerResponse() { }
        public ReadCityWalkerResponse(SyncDifferences sync, bool? hasReward)
        {
            // A null sync leaves Sync null; otherwise Sync holds the DeepClone result, not the
            // caller's object.
            if (!ReferenceEquals(sync, null)) Sync = sync.DeepClone();
            HasReward = hasReward;
        }
        public ReadCityWalkerResponse(ReadCityWalkerResponse x) : this(x.Sync, x.HasReward) { }

        static ReadCityWalkerResponse()
        {
            TypeRepository.Register(typeof(ReadCityWalkerResponse), new ComplexTypeInfo(typeof(ReadCityWalkerResponse), new[]
            {
                new RecordFieldInfo(typeof(SyncDifferences), "sync", 0),
                new RecordFieldInfo(typeof(bool?), "has_reward", 1),
            }, -13456666, New, null));
        }

        private static ReadCityWalkerResponse New() => new ReadCityWalkerResponse();

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Sync;
                case 1: return HasReward;
            }
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Sync = (SyncDifferences)value; break;
                case 1: HasReward = (bool?)value; break;
            }
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // Only a Sync present at call time receives the repository; a Sync assigned afterwards
            // needs another SetRepository call.
            if (Sync != null) DependentExtensions.SetRepository<MasterRepository>(Sync, repository);
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (Sync != null) DependentExtensions.SetRepository<SyncRepository>(Sync, repository);
        }

        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                // Because this is an iterator, Sync is checked when enumeration starts, not when
                // the property is read, and a null Sync gives an empty sequence.
                if (Sync != null)
                    foreach (var item in ((ISyncDifferenceResponse)Sync).Items)
                        yield return item;
            }
        }
    }
}
