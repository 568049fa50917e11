/*
 * Response record holding a SyncDifferences aggregate as its only serialized field. Both the
 * SyncRepository and the MasterRepository are passed straight through to that aggregate. Its
 * difference items are re-exposed unchanged through ISyncDifferenceResponse.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using GeneratedCommon.Serialization;
using System.Collections.Generic;

namespace Belsavio.DataModels
{
  public struct ReadCityBonusSneakerResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>, ISyncDifferenceResponse
  {
    public SyncDifferences Sync { get; set; }
    
    public ReadCityBonusSneakerResponse(SyncDifferences sync)
    {
      Sync = sync;
    }
    
    static ReadCityBonusSneakerResponse()
    {
      TypeRepository.Register(typeof(ReadCityBonusSneakerResponse), new ComplexTypeInfo(
        typeof(ReadCityBonusSneakerResponse),
        new RecordFieldInfo[]
        {
          new RecordFieldInfo(typeof(SyncDifferences), "sync", 0, false),
        },
        1856800962,
        () => new ReadCityBonusSneakerResponse(),
        null
      ));
    }

    object IRecordAccessor.Get(int index)
    {
    switch(index)
    {
    case 0: return Sync;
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
    case 0: Sync = (SyncDifferences)value; break;
    }
    }
    void IRecordNumberAccessor.SetNumber(int index, Number value)
    {
    switch(index)
    {
    }
    }
    /// <summary>
    /// Nothing is stored on the struct, and a null Sync makes both repository calls do nothing.
    /// </summary>
    void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
    {
    if (Sync != null) Sync.SetRepository(repository); // aggregate内などにあるシリアライズ属性を持たないリポジトリへの参照をセットする。
    }
    void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
    {
    if (Sync != null) Sync.SetRepository(repository); // aggregate内などにあるシリアライズ属性を持たないリポジトリへの参照をセットする。
    }
    /// <summary>
    /// Flattens Sync.GetSyncDifferenceItems() lazily. The null check runs at enumeration time, so a
    /// missing Sync gives an empty sequence instead of an exception. As a struct iterator, it
    /// enumerates the Sync held by the copy taken when the getter was called.
    /// </summary>
    IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
    {
      get
      {
        if (Sync != null) foreach(var item in Sync.GetSyncDifferenceItems())
        {
          yield return item;
        }
      }
    }
  }
}
