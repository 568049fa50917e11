/*
 * Holds one reward tier for a ranking event: a Top/Bottom pair of ints and the RewardPlan array
 * granted for that range. The static constructor registers the three fields with TypeRepository.
 * The serializer then reads and writes them by index through the explicit accessor methods, using
 * the Number variants for the two int fields only. After loading, the MasterRepository passed to
 * SetRepository is kept here and handed on to the rewards.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
  public class RankingEventRankingReward : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
  {
    protected MasterRepository _masters;
    
    public int Top { get; set; }
    
    public int Bottom { get; set; }
    
    public RewardPlan[] Rewards { get; set; }
    
    public RankingEventRankingReward() { }
    public RankingEventRankingReward(int top, int bottom, RewardPlan[] rewards)
    {
      Top = top;
      Bottom = bottom;
      Rewards = rewards;
    }
    
    static RankingEventRankingReward()
    {
      // Indices 0-2 here must match the switch cases below. The final flag is true only for the
      // two int fields, which are also the only ones the Number accessors handle.
      TypeRepository.Register(typeof(RankingEventRankingReward), new ComplexTypeInfo(
        typeof(RankingEventRankingReward),
        new RecordFieldInfo[]
        {
          new RecordFieldInfo(typeof(int), "top", 0, true),
          new RecordFieldInfo(typeof(int), "bottom", 1, true),
          new RecordFieldInfo(typeof(RewardPlan[]), "rewards", 2, false),
        },
        249977433,
        () => new RankingEventRankingReward(),
        null
      ));
    }

    object IRecordAccessor.Get(int index)
    {
      switch(index)
      {
        case 0: return Top;
        case 1: return Bottom;
        case 2: return Rewards;
      }
      return null;
    }
    Number IRecordNumberAccessor.GetNumber(int index)
    {
      switch(index)
      {
        case 0: return Top;
        case 1: return Bottom;
      }
      return new Number();
    }

    void IRecordAccessor.Set(int index, object value)
    {
      switch(index)
      {
        case 0: Top = (int)value; break;
        case 1: Bottom = (int)value; break;
        case 2: Rewards = (RewardPlan[])value; break;
      }
    }
    void IRecordNumberAccessor.SetNumber(int index, Number value)
    {
      switch(index)
      {
        case 0: Top = (int)value; break;
        case 1: Bottom = (int)value; break;
      }
    }
    
    private MasterRepository MasterRepository { get { return _masters; } }
    void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
    {
      _masters = repository;
      // The repository reaches Rewards only at this call, so an array assigned afterwards does not
      // get it; a null Rewards is skipped instead of throwing.
      if (Rewards != null) Rewards.SetRepository(repository); // aggregate内などにあるシリアライズ属性を持たないリポジトリへの参照をセットする。
    }
  }
}
