/*
 * Describes one ranking: an int id, a display name, target and period enums, and an array of its
 * top Ranking entries. A static constructor registers these five fields with TypeRepository by
 * name and index, and the serializer then moves values through the explicit Get/Set accessors. The
 * id and both enums also travel as Numbers. IIdentifiable exposes the id as an Identity, and the
 * two SetRepository methods keep the sync and master repositories and push each one to
 * TopRankings.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
  public class RankingOutline : IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<SyncRepository>, IDependent<MasterRepository>
  {
    protected SyncRepository _inventories;
    protected MasterRepository _masters;

    
    public int Id { get; set; }
    
    public string Name { get; set; }
    
    public RankingTarget RankingType { get; set; }
    
    public PeriodType PeriodType { get; set; }
    
    public Ranking[] TopRankings { get; set; }
    
    public RankingOutline() { }
    public RankingOutline(int id, string name, RankingTarget rankingType, PeriodType periodType, Ranking[] topRankings)
    {
      Id = id;
      Name = name;
      RankingType = rankingType;
      PeriodType = periodType;
      TopRankings = topRankings;
    }
    
    static RankingOutline()
    {
      // The index given to each field is the case label used in Get, Set, GetNumber and SetNumber.
      // Reordering here without updating those switches sends values to the wrong properties.
      TypeRepository.Register(typeof(RankingOutline), new ComplexTypeInfo(
        typeof(RankingOutline),
        new RecordFieldInfo[]
        {
          new RecordFieldInfo(typeof(int), "id", 0, true),
          new RecordFieldInfo(typeof(string), "name", 1, false),
          new RecordFieldInfo(typeof(RankingTarget), "ranking_type", 2, true),
          new RecordFieldInfo(typeof(PeriodType), "period_type", 3, true),
          new RecordFieldInfo(typeof(Ranking[]), "top_rankings", 4, false),
        },
        1684530620,
        () => new RankingOutline(),
        null
      ));
    }

    object IRecordAccessor.Get(int index)
    {
      switch(index)
      {
        case 0: return Id;
        case 1: return Name;
        case 2: return RankingType;
        case 3: return PeriodType;
        case 4: return TopRankings;
      }
      return null;
    }
    /// <summary>
    /// Name and TopRankings have no numeric form, so indices 1 and 4 fall through to an empty
    /// Number, as does any unknown index.
    /// </summary>
    Number IRecordNumberAccessor.GetNumber(int index)
    {
      switch(index)
      {
        case 0: return Id;
        case 2: return (int)RankingType;
        case 3: return (int)PeriodType;
      }
      return new Number();
    }

    void IRecordAccessor.Set(int index, object value)
    {
      switch(index)
      {
        case 0: Id = (int)value; break;
        case 1: Name = (string)value; break;
        case 2: RankingType = (RankingTarget)value; break;
        case 3: PeriodType = (PeriodType)value; break;
        case 4: TopRankings = (Ranking[])value; break;
      }
    }
    void IRecordNumberAccessor.SetNumber(int index, Number value)
    {
      switch(index)
      {
        case 0: Id = (int)value; break;
        // There is no range check: a Number holding 7 becomes (RankingTarget)7 even if the enum
        // defines no such member.
        case 2: RankingType = (RankingTarget)(int)value; break;
        case 3: PeriodType = (PeriodType)(int)value; break;
      }
    }
    
    Identity IIdentifiable.Id { get { return Id.ToIdentity(); } }
    void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
    {
      // A null TopRankings is skipped, and rankings assigned later never receive this repository.
      _inventories = repository;
      if (TopRankings != null) TopRankings.SetRepository(repository); // aggregate内などにあるシリアライズ属性を持たないリポジトリへの参照をセットする。
    }
    private MasterRepository MasterRepository { get { return _masters; } }
    void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
    {
      _masters = repository;
      if (TopRankings != null) TopRankings.SetRepository(repository); // aggregate内などにあるシリアライズ属性を持たないリポジトリへの参照をセットする。
    }
  }
}
