/*
 * Carries a source and target place id as a record registered under source_place_id and
 * target_place_id at indices 0 and 1, matching the Get and Set switches.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Repository;
using GeneratedCommon.Reflection;
using Belsavio.DataModels;

namespace Belsavio.DataModels
{
  public class MoveBuildingRequest : IRecordAccessor
  {
    static MoveBuildingRequest()
    {
      TypeRepository.Register(typeof(MoveBuildingRequest), new ComplexTypeInfo(typeof(MoveBuildingRequest), new RecordFieldInfo[]{
        new RecordFieldInfo(typeof(int), "source_place_id", 0),
        new RecordFieldInfo(typeof(int), "target_place_id", 1),
      }, 920261884, New));
    }
    
    private static MoveBuildingRequest New()
    {
      return new MoveBuildingRequest();
    }
    
  // --- SourcePlaceId 1/2  --- 
  
    public int SourcePlaceId { get; set; }
    
  // --- TargetPlaceId 2/2  --- 
  
    public int TargetPlaceId { get; set; }
    
    public MoveBuildingRequest()
    {
    
    }
    
    public MoveBuildingRequest(int sourcePlaceId, int targetPlaceId)
    {
      this.SourcePlaceId = sourcePlaceId;
      this.TargetPlaceId = targetPlaceId;
    }
    
    /// <summary>
    /// Copies the two ids by value; a null x throws NullReferenceException before the body runs.
    /// </summary>
    public MoveBuildingRequest(MoveBuildingRequest x) : this(x.SourcePlaceId, x.TargetPlaceId)
    {
    }
    
    // --- IRecordAccessor ---
    
    object IRecordAccessor.Get(int index)
    {
      switch (index)
      {
        case 0: return SourcePlaceId;
        case 1: return TargetPlaceId;
      } 
      // Out-of-range indices return null; valid ones return the int boxed.
      return null;
    }
    
    void IRecordAccessor.Set(int index, object value)
    {
      switch(index)
      {
        // Unboxing needs a boxed int: null throws NullReferenceException and a boxed long, for
        // example, throws InvalidCastException.
        case 0: SourcePlaceId = (int)value; break;
        case 1: TargetPlaceId = (int)value; break;
      }
    }
    
  }
  
}
