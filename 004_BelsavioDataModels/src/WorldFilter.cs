/*
 * Decides whether a world id passes a filter, either a white list, where only listed ids pass, or
 * a black list, where every unlisted id passes. The abstract WorldFilterCondition has no fields of
 * its own and registers a merged base type that names both subclasses, and each subclass registers
 * a single world_ids field at index 0. New picks the subclass from a WorldFilterConditionType, and
 * Discriminator reports it back.
 */
using GeneratedCommon.Reflection;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
    public abstract class WorldFilterCondition : IRecordAccessor
    {
        public abstract bool Validate(int worldId);
        /// <summary>
        /// Uses only the world's Id; a null world throws NullReferenceException.
        /// </summary>
        public bool Validate(World world) => Validate(world.Id);

        public virtual WorldFilterConditionType Discriminator => WorldFilterConditionType.WhiteList;

        public WorldFilterCondition()
        {
        }

        /// <summary>
        /// Nothing to copy, as the base class has no fields.
        /// </summary>
        public WorldFilterCondition(WorldFilterCondition x) : this()
        {
        }

        public static WorldFilterCondition New(WorldFilterConditionType disc)
        {
            switch (disc)
            {
                case WorldFilterConditionType.BlackList: return new WorldFilterConditionBlackList();
                // Any value other than BlackList, unknown ones included, yields a white list.
                default: return new WorldFilterConditionWhiteList();
            }
        }

        static WorldFilterCondition()
        {
            var childTypes = new[] { typeof(WorldFilterConditionWhiteList), typeof(WorldFilterConditionBlackList) };
            TypeRepository.Register(typeof(WorldFilterCondition), new MergedBaseTypeInfo(typeof(WorldFilterCondition), new RecordFieldInfo[0], -1670232807, childTypes, null));
        }

        /// <summary>
        /// The base has no fields, so every index reads null and every write is dropped.
        /// </summary>
        object IRecordAccessor.Get(int index) => null;

        void IRecordAccessor.Set(int index, object value)
        {
        }
    }

    // 固定の配列で管理
    public class WorldFilterConditionWhiteList : WorldFilterCondition, IRecordAccessor
    {
        /// <summary>
        /// Array.Exists throws ArgumentNullException when WorldIds is null; an empty list rejects
        /// every id, and with ids {1, 3} only 1 and 3 pass.
        /// </summary>
        public override bool Validate(int worldId) => Array.Exists(WorldIds, x => x == worldId);

        public override WorldFilterConditionType Discriminator => WorldFilterConditionType.WhiteList;

        public int[] WorldIds { get; set; }

        public WorldFilterConditionWhiteList()
        {
        }

        /// <summary>
        /// ToArray gives the filter its own array; a null input leaves WorldIds null.
        /// </summary>
        public WorldFilterConditionWhiteList(IEnumerable<int> worldIds) : this() => WorldIds = worldIds?.ToArray();

        public WorldFilterConditionWhiteList(WorldFilterConditionWhiteList x) : this((IEnumerable<int>)x.WorldIds)
        {
        }

        static WorldFilterConditionWhiteList()
        {
            TypeRepository.Register(typeof(WorldFilterConditionWhiteList), new MergedChildTypeInfo(typeof(WorldFilterConditionWhiteList), new[]
            {
                new RecordFieldInfo(typeof(int[]), "world_ids", 0),
            }, 832732735, New, 0, null));
        }

        private static WorldFilterConditionWhiteList New() => new WorldFilterConditionWhiteList();

        object IRecordAccessor.Get(int index) => index == 0 ? WorldIds : null;

        void IRecordAccessor.Set(int index, object value)
        {
            // Stores the array as given, without copying it.
            if (index == 0) WorldIds = (int[])value;
        }
    }

    public class WorldFilterConditionBlackList : WorldFilterCondition, IRecordAccessor
    {
        /// <summary>
        /// Negates the same search: with ids {1, 3}, 2 passes and 1 fails, an empty list lets every
        /// id pass, and a null list throws.
        /// </summary>
        public override bool Validate(int worldId) => !Array.Exists(WorldIds, x => x == worldId);

        public override WorldFilterConditionType Discriminator => WorldFilterConditionType.BlackList;

        public int[] WorldIds { get; set; }

        public WorldFilterConditionBlackList()
        {
        }

        public WorldFilterConditionBlackList(IEnumerable<int> worldIds) : this() => WorldIds = worldIds?.ToArray();

        public WorldFilterConditionBlackList(WorldFilterConditionBlackList x) : this((IEnumerable<int>)x.WorldIds)
        {
        }

        static WorldFilterConditionBlackList()
        {
            TypeRepository.Register(typeof(WorldFilterConditionBlackList), new MergedChildTypeInfo(typeof(WorldFilterConditionBlackList), new[]
            {
                new RecordFieldInfo(typeof(int[]), "world_ids", 0),
            }, 2113156228, New, 1, null));
        }

        private static WorldFilterConditionBlackList New() => new WorldFilterConditionBlackList();

        object IRecordAccessor.Get(int index) => index == 0 ? WorldIds : null;

        void IRecordAccessor.Set(int index, object value)
        {
            if (index == 0) WorldIds = (int[])value;
        }
    }
}
