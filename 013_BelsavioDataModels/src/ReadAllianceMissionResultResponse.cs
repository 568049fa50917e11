/*
 * Response record wrapping an array of SyncDifference entries for alliance mission results. It
 * registers that array as its only field and forwards a MasterRepository to the entries after
 * loading. It exposes the array to sync handling as one named difference item.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using GeneratedCommon.Serialization;
using System.Collections.Generic;

namespace Belsavio.DataModels
{
  public struct ReadAllianceMissionResultResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>, ISyncDifferenceResponse
  {
    public SyncDifference<AllianceMissionResult>[] AllianceMissionResults { get; set; }
    
    public ReadAllianceMissionResultResponse(SyncDifference<AllianceMissionResult>[] allianceMissionResults)
    {
      AllianceMissionResults = allianceMissionResults;
    }
    
    static ReadAllianceMissionResultResponse()
    {
      TypeRepository.Register(typeof(ReadAllianceMissionResultResponse), new ComplexTypeInfo(
        typeof(ReadAllianceMissionResultResponse),
        new RecordFieldInfo[]
        {
          new RecordFieldInfo(typeof(SyncDifference<AllianceMissionResult>[]), "alliance_mission_results", 0, false),
        },
        -1401321663,
        () => new ReadAllianceMissionResultResponse(),
        null
      ));
    }

    object IRecordAccessor.Get(int index)
    {
    switch(index)
    {
    case 0: return AllianceMissionResults;
    }
    return null;
    }
    Number IRecordNumberAccessor.GetNumber(int index)
    {
    switch(index)
    {
    }
    return new Number();
    }

    void IRecordAccessor.Set(int index, object value)
    {
    switch(index)
    {
    case 0: AllianceMissionResults = (SyncDifference<AllianceMissionResult>[])value; break;
    }
    }
    void IRecordNumberAccessor.SetNumber(int index, Number value)
    {
    switch(index)
    {
    }
    }
    /// <summary>
    /// The struct keeps no repository of its own; it only passes the repository on, and it does
    /// nothing when the array is null.
    /// </summary>
    void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
    {
    if (AllianceMissionResults != null) AllianceMissionResults.SetRepository(repository); // aggregate内などにあるシリアライズ属性を持たないリポジトリへの参照をセットする。
    }
    /// <summary>
    /// The iterator reads the array only when enumerated, working on the struct copy taken when the
    /// getter was called. A null array gives an empty sequence, and a non-null one gives exactly
    /// one item keyed "AllianceMissionResults".
    /// </summary>
    IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
    {
      get
      {
        if (AllianceMissionResults != null) yield return new SyncDifferenceItem("AllianceMissionResults", AllianceMissionResults);
      }
    }
  }
}
