/*
 * Pairs a world with a position and builds a GlobalPosition from the world's id. GetWorldPosition
 * fills in a missing world or position from SyncRepository's current world or city position.
 */
using System;

namespace Belsavio.DataModels
{
    public class WorldPosition
    {
        public World World { get; }
        public PositionIndex Position { get; }

        /// <summary>
        /// A new value is built on every read, and World must be non-null.
        /// </summary>
        public GlobalPosition GlobalPosition { get { return new GlobalPosition(World.Id, Position); } }

        public WorldPosition(World world, PositionIndex position)
        {
            this.World = world;
            this.Position = position;
        }
    }

    public static class WorldPositionExntensions
    {
        public static WorldPosition GetWorldPosition(this SyncRepository sync, World world, PositionIndex? position)
        {
            // At least one argument must be given; if both are missing an ArgumentException is
            // thrown.
            if(world == null && !position.HasValue) throw new ArgumentException($"{nameof(world)} と {nameof(position)} の両方を null にはできません");
            var w = world ?? sync.World.Item;
            // A missing position falls back to the city position converted to PositionIndex.
            var p = position ?? (PositionIndex)sync.CityPosition.Item;
            return new WorldPosition(w, p);
        }
    }
}
