/*
 * Base of a serialized union of world filters, either a whitelist or a blacklist of world ids,
 * told apart by a discriminator. New creates the subclass for a discriminator, and any value other
 * than BlackList gives a whitelist. The static constructor registers the base with its two child
 * types. The base has no fields, so its accessors return defaults and ignore writes.
 */
using System;
using System.Collections.Generic;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels;

public abstract class WorldFilterCondition : IRecordAccessor, IRecordNumberAccessor
{
  public abstract bool Validate(int worldId);

  /// <summary>
  /// Checks a world by its Id.
  /// </summary>
  public bool Validate(World world) => this.Validate(world.Id);

  public virtual WorldFilterConditionType Discriminator
  {
    // The base answers WhiteList; each subclass overrides this.
    get => WorldFilterConditionType.WhiteList;
  }

  public static WorldFilterCondition New(WorldFilterConditionType disc)
  {
    switch (disc)
    {
      case WorldFilterConditionType.BlackList:
        return (WorldFilterCondition) new WorldFilterConditionBlackList();
      default:
        return (WorldFilterCondition) new WorldFilterConditionWhiteList();
    }
  }

  static WorldFilterCondition()
  {
    Type key = typeof (WorldFilterCondition);
    IEnumerable<Type> schemata = (IEnumerable<Type>) new Type[2]
    {
      typeof (WorldFilterConditionWhiteList),
      typeof (WorldFilterConditionBlackList)
    };
    TypeRepository.Register(key, (RecordTypeInfo) new MergedBaseTypeInfo(typeof (WorldFilterCondition), (IEnumerable<RecordFieldInfo>) new RecordFieldInfo[0], -373264563, schemata, (Func<object, IRecordAccessor>) null));
  }

  object IRecordAccessor.Get(int index)
  {
    return null;
  }

  Number IRecordNumberAccessor.GetNumber(int index)
  {
    return new Number();
  }

  void IRecordAccessor.Set(int index, object value)
  {
  }

  void IRecordNumberAccessor.SetNumber(int index, Number value)
  {
  }
}
