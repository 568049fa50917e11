/*
 * Holds a march request of four values and exposes them by position through IRecordAccessor. The
 * static constructor registers the type with its field names, indices and the New factory, so
 * generic record code can create and fill instances without naming the class. Repositories given
 * through IDependent are stored and forwarded to Soldiers only at the moment of that call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Repository;
using GeneratedCommon.Reflection;
using Belsavio.DataModels;

namespace Belsavio.DataModels
{
  
  public class MarchRequest : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
  {
    static MarchRequest()
    {
      // Indices 0 to 3 here must stay in step with the switch cases in Get and Set; changing one
      // without the other makes generic code read or write the wrong property.
      TypeRepository.Register(typeof(MarchRequest), new ComplexTypeInfo(typeof(MarchRequest), new RecordFieldInfo[]{
        new RecordFieldInfo(typeof(int?), "valiant_id", 0),
        new RecordFieldInfo(typeof(Soldier[]), "soldiers", 1),
        new RecordFieldInfo(typeof(PositionIndex), "destination", 2),
        new RecordFieldInfo(typeof(MarchType), "type", 3),
      }, 999822249, New));
    }
    
    private static MarchRequest New()
    {
      return new MarchRequest();
    }
    
    protected MasterRepository _masters;
    protected SyncRepository _inventories;
    
  // --- ValiantId 1/4  --- 
  
    public int? ValiantId { get; set; }
    
  // --- Soldiers 2/4  --- 
  
    public Soldier[] Soldiers { get; set; }
    
  // --- Destination 3/4  --- 
  
    public PositionIndex Destination { get; set; }
    
  // --- Type 4/4  --- 
  
    public MarchType Type { get; set; }
    
    public MarchRequest()
    {
    
    }
    
    public MarchRequest(int? valiantId, IEnumerable<Soldier> soldiers, PositionIndex destination, MarchType type)
    {
      this.ValiantId = valiantId;
      // Null soldiers leave Soldiers null; otherwise a new array is built, so later changes to the
      // caller's collection don't reach this object.
      if (soldiers != null) this.Soldiers = soldiers.Select(a => a.DeepClone()).ToArray();
      this.Destination = destination;
      this.Type = type;
    }
    
    public MarchRequest(MarchRequest x) : this(x.ValiantId, x.Soldiers, x.Destination, x.Type)
    {
    }
    
    // --- IRecordAccessor ---
    
    object IRecordAccessor.Get(int index)
    {
      switch (index)
      {
        case 0: return ValiantId;
        case 1: return Soldiers;
        case 2: return Destination;
        case 3: return Type;
      } 
      return null;
    }
    
    void IRecordAccessor.Set(int index, object value)
    {
      switch(index)
      {
        // Indices other than 0 to 3 are ignored, a value of the wrong type throws
        // InvalidCastException, and the soldiers array is stored as given rather than cloned as in
        // the constructor.
        case 0: ValiantId = (int?)value; break;
        case 1: Soldiers = (Soldier[])value; break;
        case 2: Destination = (PositionIndex)value; break;
        case 3: Type = (MarchType)value; break;
      }
    }
    
    // --- IDependent ---
    
    void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
    {
      _masters = repository;
      if (Soldiers != null) Soldiers.SetRepository(repository);
    }
    
    void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
    {
      _inventories = repository;
      if (Soldiers != null) Soldiers.SetRepository(repository);
    }
    
  }
  
}
