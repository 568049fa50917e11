/*
 * Holds the reply to a receive-expedition-rewards call: the changed expedition collection
 * statuses, the reward-plan differences and the general sync differences. The static constructor
 * registers the three fields with TypeRepository, along with a factory for an empty value, so
 * serialization code can build an instance and fill it by index through Set. None of the fields is
 * numeric, so the number accessor reads only defaults and ignores every write. Both SetRepository
 * overloads hand the repository to each non-null field, and Items merges all three sources into
 * one flat list of sync difference items.
 */
using System;
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
  public struct ReceiveExpeditionRewardsResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>, ISyncDifferenceResponse
  {
    public SyncDifference<ExpeditionCollectionStatus> ExpeditionCollectionStatuses
    { 
      get;
      set;
    }
    
    public RewardPlanDifferences SyncRewardPlans
    { 
      get;
      set;
    }
    
    public SyncDifferences Sync
    { 
      get;
      set;
    }
    
    public ReceiveExpeditionRewardsResponse(SyncDifference<ExpeditionCollectionStatus> expeditionCollectionStatuses, RewardPlanDifferences syncRewardPlans, SyncDifferences sync)
    {
      this.ExpeditionCollectionStatuses = expeditionCollectionStatuses;
      this.SyncRewardPlans = syncRewardPlans;
      this.Sync = sync;
    }
    
    static ReceiveExpeditionRewardsResponse()
    {
      // All three fields take false as the fourth argument, and none of them has a case in
      // GetNumber or SetNumber.
      TypeRepository.Register(typeof(ReceiveExpeditionRewardsResponse), new ComplexTypeInfo(typeof(ReceiveExpeditionRewardsResponse), new RecordFieldInfo[]{new RecordFieldInfo(typeof(SyncDifference<ExpeditionCollectionStatus>), "expedition_collection_statuses", 0, false), new RecordFieldInfo(typeof(RewardPlanDifferences), "sync_reward_plans", 1, false), new RecordFieldInfo(typeof(SyncDifferences), "sync", 2, false)}, -1794667603, () => new ReceiveExpeditionRewardsResponse(), null));
    }
    
    Object IRecordAccessor.Get(Int32 index)
    {
      switch(index)
      {
      case 0:
        return this.ExpeditionCollectionStatuses;
      case 1:
        return this.SyncRewardPlans;
      case 2:
        return this.Sync;
      default:
        return null;
      }
    }
    
    Number IRecordNumberAccessor.GetNumber(Int32 index)
    {
      switch(index)
      {
      // With no numeric field, every index returns the default Number.
      default:
        return default(Number);
      }
    }
    
    void IRecordAccessor.Set(Int32 index, Object value)
    {
      switch(index)
      {
      case 0:
        this.ExpeditionCollectionStatuses = (SyncDifference<ExpeditionCollectionStatus>)value;
        break;
      case 1:
        this.SyncRewardPlans = (RewardPlanDifferences)value;
        break;
      case 2:
        this.Sync = (SyncDifferences)value;
        break;
      default:
        break;
      }
    }
    
    void IRecordNumberAccessor.SetNumber(Int32 index, Number value)
    {
      switch(index)
      {
      // Every index is ignored, so a numeric write never changes this value.
      default:
        break;
      }
    }
    
    void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
    {
      if(this.ExpeditionCollectionStatuses != null)
        this.ExpeditionCollectionStatuses.SetRepository(repository);
      if(this.SyncRewardPlans != null)
        this.SyncRewardPlans.SetRepository(repository);
      if(this.Sync != null)
        this.Sync.SetRepository(repository);
    }
    
    /// <summary>
    /// Both overloads pass the repository to the same three fields in the same order, so either
    /// kind of repository reaches each field that is not null.
    /// </summary>
    void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
    {
      if(this.ExpeditionCollectionStatuses != null)
        this.ExpeditionCollectionStatuses.SetRepository(repository);
      if(this.SyncRewardPlans != null)
        this.SyncRewardPlans.SetRepository(repository);
      if(this.Sync != null)
        this.Sync.SetRepository(repository);
    }
    
    IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
    {
      // An iterator in a struct works on a copy of the struct made when Items is read, so the
      // sequence does not see later changes to the fields.
      get
      {
        if(this.ExpeditionCollectionStatuses != null)
          yield return new SyncDifferenceItem("ExpeditionCollectionStatuses", this.ExpeditionCollectionStatuses);
        if(this.SyncRewardPlans != null)
          foreach(var item in this.SyncRewardPlans.GetSyncDifferenceItems())
          {
            yield return item;
          }
        if(this.Sync != null)
          foreach(var item in this.Sync.GetSyncDifferenceItems())
          {
            yield return item;
          }
      }
    }
  }
}
