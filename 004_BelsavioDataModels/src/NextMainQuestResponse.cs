/*
 * Wraps one SyncDifference<MainQuest> as a response record registered under main_quest at index 0.
 * The constructors copy it through DeepClone, SetRepository stores each repository and forwards it
 * to the quest difference when present, and Items reports it as a single named item.
 */
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Repository;
using GeneratedCommon.Reflection;
using Belsavio.DataModels;

namespace Belsavio.DataModels
{
  public class NextMainQuestResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>, ISyncDifferenceResponse
  {
    static NextMainQuestResponse()
    {
      TypeRepository.Register(typeof(NextMainQuestResponse), new ComplexTypeInfo(typeof(NextMainQuestResponse), new RecordFieldInfo[]{
        new RecordFieldInfo(typeof(SyncDifference<MainQuest>), "main_quest", 0),
      }, -649014062, New));
    }
    
    private static NextMainQuestResponse New()
    {
      return new NextMainQuestResponse();
    }
    
    protected MasterRepository _masters;
    protected SyncRepository _inventories;
    
  // --- MainQuest 1/1  --- 
  
    public SyncDifference<MainQuest> MainQuest { get; set; }
    
    public NextMainQuestResponse()
    {
    
    }
    
    public NextMainQuestResponse(SyncDifference<MainQuest> mainQuest)
    {
      // Null leaves MainQuest null, and the copy constructor relies on this, so copying an empty
      // response gives an empty response.
      if (mainQuest != null) this.MainQuest = mainQuest.DeepClone();
    }
    
    public NextMainQuestResponse(NextMainQuestResponse x) : this(x.MainQuest)
    {
    }
    
    // --- IRecordAccessor ---
    
    object IRecordAccessor.Get(int index)
    {
      switch (index)
      {
        case 0: return MainQuest;
      } 
      return null;
    }
    
    void IRecordAccessor.Set(int index, object value)
    {
      switch(index)
      {
        // A null value clears MainQuest; a value of another type throws InvalidCastException.
        case 0: MainQuest = (SyncDifference<MainQuest>)value; break;
      }
    }
    
    // --- IDependent ---
    
    void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
    {
      _masters = repository;
      if (MainQuest != null) MainQuest.SetRepository(repository);
    }
    
    void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
    {
      _inventories = repository;
      if (MainQuest != null) MainQuest.SetRepository(repository);
    }
    
    IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
    {
      get 
      {
        // Yields at most one item, named MainQuest, wrapping the difference itself rather than its
        // contents; with MainQuest null the sequence is empty.
        if (MainQuest != null) yield return new SyncDifferenceItem("MainQuest", MainQuest);
      }
    }
  }
  
}
