/*
 * Carries the single result id for a request to receive expedition rewards. The static constructor
 * registers that one Int32 field under index 0 with TypeRepository, together with a factory for an
 * empty value. Serialization code can then create an instance and set the id through either the
 * object accessor or the numeric one.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
  public struct ReceiveExpeditionRewardsRequest : IRecordAccessor, IRecordNumberAccessor
  {
    public Int32 ResultId
    { 
      get;
      set;
    }
    
    public ReceiveExpeditionRewardsRequest(Int32 resultId)
    {
      this.ResultId = resultId;
    }
    
    static ReceiveExpeditionRewardsRequest()
    {
      TypeRepository.Register(typeof(ReceiveExpeditionRewardsRequest), new ComplexTypeInfo(typeof(ReceiveExpeditionRewardsRequest), new RecordFieldInfo[]{new RecordFieldInfo(typeof(Int32), "result_id", 0, true)}, -941439947, () => new ReceiveExpeditionRewardsRequest(), null));
    }
    
    Object IRecordAccessor.Get(Int32 index)
    {
      switch(index)
      {
      case 0:
        return this.ResultId;
      default:
        // Any index other than 0 returns null here, and both setters ignore it, so only index 0 is
        // ever read or written.
        return null;
      }
    }
    
    Number IRecordNumberAccessor.GetNumber(Int32 index)
    {
      switch(index)
      {
      case 0:
        return (Number)this.ResultId;
      default:
        return default(Number);
      }
    }
    
    void IRecordAccessor.Set(Int32 index, Object value)
    {
      switch(index)
      {
      case 0:
        this.ResultId = (Int32)value;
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
        this.ResultId = (Int32)value;
        break;
      default:
        break;
      }
    }
  }
}
