/*
 * Holds the building outline differences and quest reward differences as a record with two
 * registered fields. Constructors build fresh copies through DeepClone, SetRepository hands each
 * repository to whichever fields are present, and Items flattens both into one sequence of
 * SyncDifferenceItem values.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Repository;
using GeneratedCommon.Reflection;
using Belsavio.DataModels;

namespace Belsavio.DataModels
{
  public class MoveBuildingResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>, ISyncDifferenceResponse
  {
    static MoveBuildingResponse()
    {
      TypeRepository.Register(typeof(MoveBuildingResponse), new ComplexTypeInfo(typeof(MoveBuildingResponse), new RecordFieldInfo[]{
        new RecordFieldInfo(typeof(SyncDifference<BuildingOutline>[]), "building_outlines", 0),
        new RecordFieldInfo(typeof(SyncDifferences), "quest_rewards", 1),
      }, 404729285, New));
    }
    
    private static MoveBuildingResponse New()
    {
      return new MoveBuildingResponse();
    }
    
    protected MasterRepository _masters;
    protected SyncRepository _inventories;
    
  // --- BuildingOutlines 1/2  --- 
  
    public SyncDifference<BuildingOutline>[] BuildingOutlines { get; set; }
    
  // --- QuestRewards 2/2  --- 
  
    public SyncDifferences QuestRewards { get; set; }
    
    public MoveBuildingResponse()
    {
    
    }
    
    public MoveBuildingResponse(IEnumerable<SyncDifference<BuildingOutline>> buildingOutlines, SyncDifferences questRewards)
    {
      // Each argument is handled on its own, so either can be null; the outline array is newly
      // built and each element passed through DeepClone.
      if (buildingOutlines != null) this.BuildingOutlines = buildingOutlines.Select(a => a.DeepClone()).ToArray();
      if (questRewards != null) this.QuestRewards = questRewards.DeepClone();
    }
    
    public MoveBuildingResponse(MoveBuildingResponse x) : this(x.BuildingOutlines, x.QuestRewards)
    {
    }
    
    // --- IRecordAccessor ---
    
    object IRecordAccessor.Get(int index)
    {
      switch (index)
      {
        case 0: return BuildingOutlines;
        case 1: return QuestRewards;
      } 
      return null;
    }
    
    void IRecordAccessor.Set(int index, object value)
    {
      switch(index)
      {
        // Set stores the value as given, without DeepClone, unlike the constructors.
        case 0: BuildingOutlines = (SyncDifference<BuildingOutline>[])value; break;
        case 1: QuestRewards = (SyncDifferences)value; break;
      }
    }
    
    // --- IDependent ---
    
    void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
    {
      _masters = repository;
      // Forwarding happens only now; fields assigned after this call have not received the
      // repository.
      if (BuildingOutlines != null) BuildingOutlines.SetRepository(repository);
      if (QuestRewards != null) QuestRewards.SetRepository(repository);
    }
    
    void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
    {
      _inventories = repository;
      if (BuildingOutlines != null) BuildingOutlines.SetRepository(repository);
      if (QuestRewards != null) QuestRewards.SetRepository(repository);
    }
    
    IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
    {
      get 
      {
        // Outlines come out as one item named BuildingOutlines holding the whole array, while
        // QuestRewards is expanded into its own items. If both are set and QuestRewards yields two
        // items, enumeration gives three, outlines first.
        if (BuildingOutlines != null) yield return new SyncDifferenceItem("BuildingOutlines", BuildingOutlines);
        if (QuestRewards != null) foreach(var x in ((ISyncDifferenceResponse)QuestRewards).Items) yield return x;
      }
    }
  }
  
}
