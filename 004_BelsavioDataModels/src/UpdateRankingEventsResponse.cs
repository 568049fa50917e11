/*
 * Carries an array of synchronisation differences for RankingEventOutline records, exposed as
 * record field "ranking_event_outlines" at index 0. The static constructor registers this with
 * TypeRepository together with a parameterless factory. IRecordAccessor gets and sets the array by
 * index, and ISyncDifferenceResponse.Items reports it as a single item. The IDependent
 * implementations pass each repository on to the array. Because repositories are forwarded only to
 * the array present at the time, the array should be in place before SetRepository is called.
 */
namespace Belsavio.DataModels
{
  using System.Collections.Generic;
  using System.Linq;
  using GeneratedCommon;
  using GeneratedCommon.Reflection;
  using GeneratedCommon.Repository;
  using GeneratedCommon.Dependency;
  using GraphTool.Model;

  public class UpdateRankingEventsResponse
    : IRecordAccessor
    , ISyncDifferenceResponse
    , IDependent<MasterRepository>
    , IDependent<SyncRepository>
  {

    protected MasterRepository _masters;
    protected SyncRepository _inventories;

    public SyncDifference<RankingEventOutline>[] RankingEventOutlines {get; set;}

    public UpdateRankingEventsResponse() {}

    public UpdateRankingEventsResponse(IEnumerable<SyncDifference<RankingEventOutline>> rankingEventOutlines)
    {
      // Select plus ToArray builds a new array of clones, so later changes to the source sequence
      // do not reach it; an empty sequence gives an empty array rather than null, and a null
      // element throws NullReferenceException.
      if (rankingEventOutlines != null) RankingEventOutlines = rankingEventOutlines.Select(a => a.DeepClone()).ToArray();
    }

    public UpdateRankingEventsResponse(UpdateRankingEventsResponse x) : this(x.RankingEventOutlines) {}

    static UpdateRankingEventsResponse()
    {
      GeneratedCommon.Reflection.TypeRepository.Register(
          typeof(UpdateRankingEventsResponse)
        , new GeneratedCommon.Reflection.ComplexTypeInfo(
            typeof(UpdateRankingEventsResponse)
          , new []
            {
              new RecordFieldInfo(typeof(SyncDifference<RankingEventOutline>[]), "ranking_event_outlines", 0)
            }
          , 2117890327, New
          ));
    }

    static private UpdateRankingEventsResponse New() => new UpdateRankingEventsResponse();

    object IRecordAccessor.Get(int index)
    {
      switch (index)
      {
        case 0: return RankingEventOutlines;
      }
      return null;
    }

    void IRecordAccessor.Set(int index, object value)
    {
      switch (index)
      {
        // A value that is not a SyncDifference<RankingEventOutline>[] throws InvalidCastException,
        // while null clears the field.
        case 0: RankingEventOutlines = (SyncDifference<RankingEventOutline>[])value; break;
      }
    }

    IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
    {
      get
      {
        // The whole array counts as one item even when it has no elements; only a null array
        // yields nothing.
        if (RankingEventOutlines != null) yield return new SyncDifferenceItem("RankingEventOutlines", RankingEventOutlines);
      }
    }

    void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
    {
      _masters = repository;
      if (RankingEventOutlines != null) RankingEventOutlines.SetRepository(repository);
    }

    void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
    {
      _inventories = repository;
      if (RankingEventOutlines != null) RankingEventOutlines.SetRepository(repository);
    }
  }
}
