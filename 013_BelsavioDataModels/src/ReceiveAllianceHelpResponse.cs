/*
 * Holds the reply to a receive-alliance-help call: a supported count, the help requests, the sync
 * differences and a reward plan. The static constructor registers the four fields with
 * TypeRepository by index, name and type, along with a factory for an empty value. Serialization
 * code can therefore create a default instance and fill it by field index through Set or
 * SetNumber. After that, the two SetRepository overloads pass a repository down to the non-null
 * reference fields, and Items flattens the sync differences into one sequence.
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
  public struct ReceiveAllianceHelpResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>, ISyncDifferenceResponse
  {
    public Int32 SupportedCount
    { 
      get;
      set;
    }
    
    public AllianceHelpRequest[] HelpRequests
    { 
      get;
      set;
    }
    
    public SyncDifferences Sync
    { 
      get;
      set;
    }
    
    public RewardPlan Reward
    { 
      get;
      set;
    }
    
    public ReceiveAllianceHelpResponse(Int32 supportedCount, AllianceHelpRequest[] helpRequests, SyncDifferences sync, RewardPlan reward)
    {
      this.SupportedCount = supportedCount;
      this.HelpRequests = helpRequests;
      this.Sync = sync;
      this.Reward = reward;
    }
    
    static ReceiveAllianceHelpResponse()
    {
      // Indices 0 to 3 here must match the cases in Get and Set. The fourth argument is true only
      // for the Int32 field, which is also the only field the number accessor handles.
      TypeRepository.Register(typeof(ReceiveAllianceHelpResponse), new ComplexTypeInfo(typeof(ReceiveAllianceHelpResponse), new RecordFieldInfo[]{new RecordFieldInfo(typeof(Int32), "supported_count", 0, true), new RecordFieldInfo(typeof(AllianceHelpRequest[]), "help_requests", 1, false), new RecordFieldInfo(typeof(SyncDifferences), "sync", 2, false), new RecordFieldInfo(typeof(RewardPlan), "reward", 3, false)}, 1827656660, () => new ReceiveAllianceHelpResponse(), null));
    }
    
    Object IRecordAccessor.Get(Int32 index)
    {
      switch(index)
      {
      case 0:
        return this.SupportedCount;
      case 1:
        return this.HelpRequests;
      case 2:
        return this.Sync;
      case 3:
        return this.Reward;
      default:
        // An unknown index returns null rather than throwing, and both Set and SetNumber ignore
        // such an index in the same way.
        return null;
      }
    }
    
    Number IRecordNumberAccessor.GetNumber(Int32 index)
    {
      switch(index)
      {
      case 0:
        return (Number)this.SupportedCount;
      default:
        return default(Number);
      }
    }
    
    /// <summary>
    /// When this is called on a boxed value, the assignment changes only that box, not any copy of
    /// the struct held elsewhere.
    /// </summary>
    void IRecordAccessor.Set(Int32 index, Object value)
    {
      switch(index)
      {
      case 0:
        this.SupportedCount = (Int32)value;
        break;
      case 1:
        this.HelpRequests = (AllianceHelpRequest[])value;
        break;
      case 2:
        this.Sync = (SyncDifferences)value;
        break;
      case 3:
        this.Reward = (RewardPlan)value;
        break;
      default:
        break;
      }
    }
    
    void IRecordNumberAccessor.SetNumber(Int32 index, Number value)
    {
      switch(index)
      {
      case 0:
        this.SupportedCount = (Int32)value;
        break;
      default:
        break;
      }
    }
    
    void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
    {
      if(this.HelpRequests != null)
        this.HelpRequests.SetRepository(repository);
      if(this.Sync != null)
        this.Sync.SetRepository(repository);
    }
    
    /// <summary>
    /// Unlike the sync-repository overload, this one also passes the repository to Reward, so here
    /// the reward plan is given only a master repository and never a sync one.
    /// </summary>
    void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
    {
      if(this.HelpRequests != null)
        this.HelpRequests.SetRepository(repository);
      if(this.Sync != null)
        this.Sync.SetRepository(repository);
      if(this.Reward != null)
        this.Reward.SetRepository(repository);
    }
    
    IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
    {
      get
      {
        // A null Sync gives an empty sequence; otherwise items come in the order
        // GetSyncDifferenceItems returns them, taken from the copy of the struct made when Items
        // was read.
        if(this.Sync != null)
          foreach(var item in this.Sync.GetSyncDifferenceItems())
          {
            yield return item;
          }
      }
    }
  }
}
