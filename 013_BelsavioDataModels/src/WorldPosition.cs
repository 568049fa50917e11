/*
 * Pairs a World object with a grid position, and fills whichever of the two a caller leaves out
 * from the sync repository's current world and city position.
 */
using System;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public class WorldPosition
    {
        public World World { get; }
        public PositionIndex Position { get; }
        /// <summary>
        /// Built on each read from World.Id, so a null World throws here.
        /// </summary>
        public GlobalPosition GlobalPosition => new GlobalPosition(World.Id, Position);

        public WorldPosition(World world, PositionIndex position)
        {
            World = world;
            Position = position;
        }
    }

    public static class WorldPositionExntensions
    {
        public static WorldPosition GetWorldPosition(this SyncRepository sync, World world, PositionIndex? position)
        {
            // At least one of the two arguments must be given; passing both as null throws
            // ArgumentException.
            if (world == null && position == null)
                throw new ArgumentException($"{nameof(world)} と {nameof(position)} の両方を null にはできません");

            // A missing world falls back to sync.World.Item, and a missing position falls back to
            // sync.CityPosition.Item cast to PositionIndex. So a call with a world but no position
            // places that world at the current city position.
            return new WorldPosition(world ?? sync.World.Item, position ?? (PositionIndex)sync.CityPosition.Item);
        }
    }
}
