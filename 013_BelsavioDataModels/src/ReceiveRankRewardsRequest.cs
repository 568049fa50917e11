/*
 * Carries the VIP rank for a request to receive rank rewards. The static constructor registers the
 * one Int32 field as index 0 with TypeRepository, together with a factory for an empty value. The
 * object accessor and the numeric accessor then both read and write that same field by index.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
  public struct ReceiveRankRewardsRequest : IRecordAccessor, IRecordNumberAccessor
  {
    public Int32 VipRank
    { 
      get;
      set;
    }
    
    public ReceiveRankRewardsRequest(Int32 vipRank)
    {
      this.VipRank = vipRank;
    }
    
    static ReceiveRankRewardsRequest()
    {
      TypeRepository.Register(typeof(ReceiveRankRewardsRequest), new ComplexTypeInfo(typeof(ReceiveRankRewardsRequest), new RecordFieldInfo[]{new RecordFieldInfo(typeof(Int32), "vip_rank", 0, true)}, -1224318069, () => new ReceiveRankRewardsRequest(), null));
    }
    
    Object IRecordAccessor.Get(Int32 index)
    {
      switch(index)
      {
      case 0:
        return this.VipRank;
      default:
        return null;
      }
    }
    
    Number IRecordNumberAccessor.GetNumber(Int32 index)
    {
      switch(index)
      {
      case 0:
        // Only index 0 maps to VipRank. Any other index reads as null or default(Number), and
        // writes to it are ignored.
        return (Number)this.VipRank;
      default:
        return default(Number);
      }
    }
    
    void IRecordAccessor.Set(Int32 index, Object value)
    {
      switch(index)
      {
      case 0:
        this.VipRank = (Int32)value;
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
        this.VipRank = (Int32)value;
        break;
      default:
        break;
      }
    }
  }
}
