/*
 * Carries a single quest id as a record registered with the field name quest_id at index 0,
 * readable and writable by position through IRecordAccessor.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Repository;
using GeneratedCommon.Reflection;
using Belsavio.DataModels;

namespace Belsavio.DataModels
{
  public class NextMainQuestRequest : IRecordAccessor
  {
    static NextMainQuestRequest()
    {
      TypeRepository.Register(typeof(NextMainQuestRequest), new ComplexTypeInfo(typeof(NextMainQuestRequest), new RecordFieldInfo[]{
        new RecordFieldInfo(typeof(int), "quest_id", 0),
      }, 1699827524, New));
    }
    
    private static NextMainQuestRequest New()
    {
      return new NextMainQuestRequest();
    }
    
  // --- QuestId 1/1  --- 
  
    public int QuestId { get; set; }
    
    public NextMainQuestRequest()
    {
    
    }
    
    public NextMainQuestRequest(int questId)
    {
      this.QuestId = questId;
    }
    
    public NextMainQuestRequest(NextMainQuestRequest x) : this(x.QuestId)
    {
    }
    
    // --- IRecordAccessor ---
    
    object IRecordAccessor.Get(int index)
    {
      switch (index)
      {
        case 0: return QuestId;
      } 
      // Any index but 0 returns null.
      return null;
    }
    
    void IRecordAccessor.Set(int index, object value)
    {
      switch(index)
      {
        // Null throws NullReferenceException on unboxing and any non-int boxed value throws
        // InvalidCastException; other indices are ignored.
        case 0: QuestId = (int)value; break;
      }
    }
    
  }
  
}
