/*
 * Carries one integer id as a record registered under the field name id at index 0, with the
 * static constructor supplying the New factory so generic code can create and fill instances.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Repository;
using GeneratedCommon.Reflection;
using Belsavio.DataModels;

namespace Belsavio.DataModels
{
  public class NotifyAllianceBoardItemRequest : IRecordAccessor
  {
    static NotifyAllianceBoardItemRequest()
    {
      TypeRepository.Register(typeof(NotifyAllianceBoardItemRequest), new ComplexTypeInfo(typeof(NotifyAllianceBoardItemRequest), new RecordFieldInfo[]{
        new RecordFieldInfo(typeof(int), "id", 0),
      }, 900089685, New));
    }
    
    private static NotifyAllianceBoardItemRequest New()
    {
      return new NotifyAllianceBoardItemRequest();
    }
    
  // --- Id 1/1  --- 
  
    public int Id { get; set; }
    
    public NotifyAllianceBoardItemRequest()
    {
    
    }
    
    public NotifyAllianceBoardItemRequest(int id)
    {
      this.Id = id;
    }
    
    /// <summary>
    /// Copies the id by value; a null x throws NullReferenceException before the body runs.
    /// </summary>
    public NotifyAllianceBoardItemRequest(NotifyAllianceBoardItemRequest x) : this(x.Id)
    {
    }
    
    // --- IRecordAccessor ---
    
    object IRecordAccessor.Get(int index)
    {
      switch (index)
      {
        case 0: return Id;
      } 
      return null;
    }
    
    void IRecordAccessor.Set(int index, object value)
    {
      switch(index)
      {
        // Unboxing requires a boxed int, so null or another type throws, and indices other than 0
        // are ignored.
        case 0: Id = (int)value; break;
      }
    }
    
  }
  
}
