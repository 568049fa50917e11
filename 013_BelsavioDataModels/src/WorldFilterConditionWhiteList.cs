/*
 * A world filter that accepts only the world ids in its list. It is registered as the child with
 * discriminator id 0, which is also the variant New returns for any discriminator other than
 * BlackList. Its one serialized field, world_ids, is stored at index 0.
 */
using System;
using System.Collections.Generic;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels;

public class WorldFilterConditionWhiteList : WorldFilterCondition, IRecordAccessor, IRecordNumberAccessor
{

  /// <summary>
  /// Passes only when worldId is present. For example, WorldIds {3, 5} accepts 5 and rejects 4, and
  /// an empty array rejects every world.
  /// </summary>
  public override bool Validate(int worldId) => Array.Exists<int>(this.WorldIds, (Predicate<int>) (x => x == worldId));

  public override WorldFilterConditionType Discriminator
  {
      get => WorldFilterConditionType.WhiteList;
  }

  public int[] WorldIds { get; set; }

  public WorldFilterConditionWhiteList()
  {
  }

  public WorldFilterConditionWhiteList(int[] worldIds)
  {
      this.WorldIds = worldIds;
  }

  static WorldFilterConditionWhiteList()
  {
    Type key = typeof (WorldFilterConditionWhiteList);
    // Child discriminator id 0, distinct from the blacklist's 1.
    int? discriminatorId = new int?(0);
    TypeRepository.Register(key, (RecordTypeInfo) new MergedChildTypeInfo(typeof (WorldFilterConditionWhiteList), (IEnumerable<RecordFieldInfo>) new RecordFieldInfo[1]
    {
      new RecordFieldInfo(typeof (int[]), "world_ids", 0, false)
    }, -1122624792, (Func<object>) (() => (object) new WorldFilterConditionWhiteList()), discriminatorId, (Func<object, IRecordAccessor>) null));
  }

  object IRecordAccessor.Get(int index)
  {
    if (index != 0)
    {
    }
    else
      return this.WorldIds;
    return null;
  }

  Number IRecordNumberAccessor.GetNumber(int index)
  {
    return new Number();
  }

  /// <summary>
  /// Only index 0 is stored, and the value must be an int array or null.
  /// </summary>
  void IRecordAccessor.Set(int index, object value)
  {
    if (index != 0)
      return;
    this.WorldIds = (int[]) value;
  }

  void IRecordNumberAccessor.SetNumber(int index, Number value)
  {
  }
}
