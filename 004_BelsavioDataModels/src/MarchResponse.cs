/*
 * Wraps one SyncDifferences value as a response record, registers it by name and index for generic
 * creation and field access, and exposes the nested differences through ISyncDifferenceResponse.
 */
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Repository;
using GeneratedCommon.Reflection;
using Belsavio.DataModels;

namespace Belsavio.DataModels
{
  public class MarchResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>, ISyncDifferenceResponse
  {
    static MarchResponse()
    {
      TypeRepository.Register(typeof(MarchResponse), new ComplexTypeInfo(typeof(MarchResponse), new RecordFieldInfo[]{
        new RecordFieldInfo(typeof(SyncDifferences), "sync", 0),
      }, -169560066, New));
    }
    
    private static MarchResponse New()
    {
      return new MarchResponse();
    }
    
    protected MasterRepository _masters;
    protected SyncRepository _inventories;
    
  // --- Sync 1/1  --- 
  
    public SyncDifferences Sync { get; set; }
    
    public MarchResponse()
    {
    
    }
    
    public MarchResponse(SyncDifferences sync)
    {
      // A null sync leaves Sync null, which makes Items yield nothing and SetRepository skip
      // forwarding.
      if (sync != null) this.Sync = sync.DeepClone();
    }
    
    public MarchResponse(MarchResponse x) : this(x.Sync)
    {
    }
    
    // --- IRecordAccessor ---
    
    object IRecordAccessor.Get(int index)
    {
      switch (index)
      {
        case 0: return Sync;
      } 
      // Any index but 0 returns null, the same as an unset Sync, so callers cannot tell the two
      // apart.
      return null;
    }
    
    void IRecordAccessor.Set(int index, object value)
    {
      switch(index)
      {
        case 0: Sync = (SyncDifferences)value; break;
      }
    }
    
    // --- IDependent ---
    
    void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
    {
      _masters = repository;
      if (Sync != null) Sync.SetRepository(repository);
    }
    
    void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
    {
      _inventories = repository;
      if (Sync != null) Sync.SetRepository(repository);
    }
    
    IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
    {
      get 
      {
        // Runs lazily: Sync is read when enumeration starts, not when Items is fetched, and its
        // items are passed through unchanged.
        if (Sync != null) foreach(var x in ((ISyncDifferenceResponse)Sync).Items) yield return x;
      }
    }
  }
  
}
