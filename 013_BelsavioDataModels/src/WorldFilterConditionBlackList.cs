/*
 * A world filter that rejects the world ids in its list and accepts all others. It is registered
 * as the child with discriminator id 1 and one serialized array field, world_ids. The setters
 * store that array at index 0, and Validate searches it on each call.
 */
using System;
using System.Collections.Generic;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels;

public class WorldFilterConditionBlackList : WorldFilterCondition, IRecordAccessor, IRecordNumberAccessor
{

  /// <summary>
  /// Passes when worldId is absent. For example, WorldIds {3, 5} rejects 5 and accepts 4, and an
  /// empty array lets every world pass.
  /// </summary>
  public override bool Validate(int worldId) => !Array.Exists<int>(this.WorldIds, (Predicate<int>) (x => x == worldId));

  public override WorldFilterConditionType Discriminator
  {
      get => WorldFilterConditionType.BlackList;
  }

  public int[] WorldIds { get; set; }

  public WorldFilterConditionBlackList()
  {
  }

  public WorldFilterConditionBlackList(int[] worldIds)
  {
      this.WorldIds = worldIds;
  }

  static WorldFilterConditionBlackList()
  {
    Type key = typeof (WorldFilterConditionBlackList);
    // Child discriminator id 1, distinct from the whitelist's 0.
    int? discriminatorId = new int?(1);
    TypeRepository.Register(key, (RecordTypeInfo) new MergedChildTypeInfo(typeof (WorldFilterConditionBlackList), (IEnumerable<RecordFieldInfo>) new RecordFieldInfo[1]
    {
      new RecordFieldInfo(typeof (int[]), "world_ids", 0, false)
    }, 132022114, (Func<object>) (() => (object) new WorldFilterConditionBlackList()), discriminatorId, (Func<object, IRecordAccessor>) null));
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
