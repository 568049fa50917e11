/*
 * Models the request and result for opening a friendship point story list: the request carries one
 * integer id, and the result carries reward plans, story outlines and a sync difference set. Each
 * class registers its field layout with TypeRepository, and the RecordFieldInfo indexes 0 to 2
 * match the cases in Get and Set. The result passes a master repository to its rewards and Sync
 * but a sync repository to Sync alone. It exposes only Sync's items through
 * ISyncDifferenceResponse.
 */
using System.Collections.Generic;
using System.Linq;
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
    /// <summary>好感度ストーリー一覧の開始要求データです。</summary>
    public class ReadFriendshipPointStoryRequest : IRecordAccessor
    {
        /// <summary>id。(英雄id)MasterValiantと紐づく値</summary>
        public int Id { get; set; }

        public ReadFriendshipPointStoryRequest() { }
        public ReadFriendshipPointStoryRequest(int id)
        {
            Id = id;
        }
        public ReadFriendshipPointStoryRequest(ReadFriendshipPointStoryRequest x) : this(x.Id) { }

        static ReadFriendshipPointStoryRequest()
        {
            TypeRepository.Register(typeof(ReadFriendshipPointStoryRequest), new ComplexTypeInfo(typeof(ReadFriendshipPointStoryRequest), new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0),
            }, -261340733, New, null));
        }

        private static ReadFriendshipPointStoryRequest New() => new ReadFriendshipPointStoryRequest();

        object IRecordAccessor.Get(int index)
        {
            if (index == 0) return Id;
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            // A null value throws NullReferenceException on the unboxing cast, since Id is a
            // non-nullable int.
            if (index == 0) Id = (int)value;
        }
    }

    /// <summary>好感度ストーリー一覧の開始結果です。</summary>
    public class ReadFriendshipPointStoryResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>, ISyncDifferenceResponse
    {
        protected MasterRepository _masters;
        protected SyncRepository _inventories;

        /// <summary>リスト</summary>
        public RewardPlan[] Rewards { get; set; }
        /// <summary>リスト</summary>
        public ValiantFriendshipPointStoryOutline[] Outlines { get; set; }
        /// <summary>sync。</summary>
        public SyncDifferences Sync { get; set; }

        public ReadFriendshipPointStoryResponse() { }
        public ReadFriendshipPointStoryResponse(IEnumerable<RewardPlan> rewards, IEnumerable<ValiantFriendshipPointStoryOutline> outlines, SyncDifferences sync)
        {
            // Select and ToArray run at once, so each element's DeepClone result lands in a new
            // array. A null argument leaves the property null, while an empty sequence yields an
            // empty array; for example, two rewards in give a two-element array of clones.
            if (!ReferenceEquals(rewards, null)) Rewards = rewards.Select(a => a.DeepClone()).ToArray();
            if (!ReferenceEquals(outlines, null)) Outlines = outlines.Select(a => a.DeepClone()).ToArray();
            if (!ReferenceEquals(sync, null)) Sync = sync.DeepClone();
        }
        /// <summary>
        /// Because the copy constructor goes through the constructor above, the copy gets new
        /// arrays from ToArray instead of sharing x's arrays.
        /// </summary>
        public ReadFriendshipPointStoryResponse(ReadFriendshipPointStoryResponse x) : this(x.Rewards, x.Outlines, x.Sync) { }

        static ReadFriendshipPointStoryResponse()
        {
            TypeRepository.Register(typeof(ReadFriendshipPointStoryResponse), new ComplexTypeInfo(typeof(ReadFriendshipPointStoryResponse), new[]
            {
                new RecordFieldInfo(typeof(RewardPlan[]), "rewards", 0),
                new RecordFieldInfo(typeof(ValiantFriendshipPointStoryOutline[]), "outlines", 1),
                new RecordFieldInfo(typeof(SyncDifferences), "sync", 2),
            }, -1682501347, New, null));
        }

        private static ReadFriendshipPointStoryResponse New() => new ReadFriendshipPointStoryResponse();

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Rewards;
                case 1: return Outlines;
                case 2: return Sync;
                // Unknown indexes, negative ones included, return null instead of throwing.
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // A List<RewardPlan> or any other non-array collection throws InvalidCastException
                // here; a null value clears the property.
                case 0: Rewards = (RewardPlan[])value; break;
                case 1: Outlines = (ValiantFriendshipPointStoryOutline[])value; break;
                case 2: Sync = (SyncDifferences)value; break;
            }
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // Rewards goes to the array overload of SetRepository; Outlines receives no repository
            // here.
            if (Rewards != null) DependentExtensions.SetRepository<RewardPlan, MasterRepository>(Rewards, repository);
            if (Sync != null) DependentExtensions.SetRepository<MasterRepository>(Sync, repository);
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            // Unlike the master repository, the sync repository goes only to Sync and not to
            // Rewards.
            if (Sync != null) DependentExtensions.SetRepository<SyncRepository>(Sync, repository);
        }

        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                // Rewards and Outlines add no items; the sequence comes from Sync alone and is
                // empty when Sync is null.
                if (Sync != null)
                    foreach (var item in ((ISyncDifferenceResponse)Sync).Items)
                        yield return item;
            }
        }
    }
}
