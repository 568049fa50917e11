/*
 * Represents one game world: static data filled by index through IRecordAccessor, plus live
 * properties that read the current user and the server time from a SyncRepository. The repository
 * arrives only through SetRepository, so IsHome, IsWatching, IsNew, ElapsedFromReleaseDate and the
 * two entry durations throw NullReferenceException until it is set. Entry rules come from
 * EntryPeriod, and a null period means entry is open. The teleport grade bounds and
 * WorldFilterForTeleport are stored and copied but not evaluated in this class.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
using System;

namespace Belsavio.DataModels
{
    public class World : IRecordAccessor, IIdentifiable, IDependent<SyncRepository>
    {
        protected SyncRepository _inventories;

        /// <summary>
        /// Compares the user's home world id with this Id.
        /// </summary>
        public bool IsHome => _inventories.User.Item.HomeWorldId == Id;

        private int PresentWorldId => _inventories.User.Item.PresentWorldId;

        /// <summary>
        /// True whenever this is not the world the user is currently in, even if it is the user's
        /// home world.
        /// </summary>
        public bool IsWatching => Id != PresentWorldId;

        /// <summary>
        /// Negative while ReleaseDate is still in the future.
        /// </summary>
        public TimeSpan ElapsedFromReleaseDate => _inventories.Time.CurrentServerTime - ReleaseDate;

        private readonly TimeSpan _showNewMarkExpirationDate = new TimeSpan(14, 0, 0, 0);
        /// <summary>
        /// TimeSpan.CompareTo returns -1 only when the elapsed time is shorter than 14 days: a
        /// world released 13 days ago is new, one released exactly 14 days ago is not, and one not
        /// yet released, with negative elapsed time, also counts as new.
        /// </summary>
        public bool IsNew => ElapsedFromReleaseDate.CompareTo(_showNewMarkExpirationDate) == -1;

        /// <summary>
        /// A null stored type reads as default(WorldType).
        /// </summary>
        public WorldType WorldType => WorldTypeInternal ?? default(WorldType);

        public enum EntryState
        {
            Accepting,
            BeforePeriod,
            AfterPeriod,
        }
        private DateTimeOffset CurrentTime => _inventories.Time.CurrentServerTime;
        public EntryState GetEntryState()
        {
            if (EntryPeriod != null)
            {
                var currentTime = CurrentTime;
                // Start is inclusive and End exclusive: for a period from 10:00 to 12:00, 09:59
                // gives BeforePeriod, 10:00 and 11:59 give Accepting, and 12:00 gives AfterPeriod.
                if (currentTime < EntryPeriod.Start) return EntryState.BeforePeriod;
                if (currentTime >= EntryPeriod.End) return EntryState.AfterPeriod;
            }
            // Also reached when EntryPeriod is null, so a world with no period reports Accepting
            // without reading the server time.
            return EntryState.Accepting;
        }
        /// <summary>
        /// Null when EntryPeriod is null and negative once the start has passed; the server time is
        /// read either way.
        /// </summary>
        public TimeSpan? DurationForEntryStart => EntryPeriod?.Start - CurrentTime;
        public TimeSpan? DurationForEntryEnd => EntryPeriod?.End - CurrentTime;

        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Backs the registered world_type field and is internal, so other assemblies read the
        /// non-nullable WorldType instead.
        /// </summary>
        internal WorldType? WorldTypeInternal { get; set; }
        public bool IsMax { get; set; }
        public bool IsMaintenance { get; set; }
        public DateTimeOffset ReleaseDate { get; set; }
        public int TerrainId { get; set; }
        public int? MinimumStrongholdGradeForTeleport { get; set; }
        public int? MaximumStrongholdGradeForTeleport { get; set; }
        public WorldFilterCondition WorldFilterForTeleport { get; set; }
        public Period EntryPeriod { get; set; }

        public World()
        {
        }

        public World(int id, string name, string description, WorldType? worldTypeInternal, bool isMax, bool isMaintenance, DateTimeOffset releaseDate, int terrainId, int? minimumStrongholdGradeForTeleport, int? maximumStrongholdGradeForTeleport, WorldFilterCondition worldFilterForTeleport, Period entryPeriod)
        {
            Id = id;
            Name = name;
            Description = description;
            WorldTypeInternal = worldTypeInternal;
            IsMax = isMax;
            IsMaintenance = isMaintenance;
            ReleaseDate = releaseDate;
            TerrainId = terrainId;
            MinimumStrongholdGradeForTeleport = minimumStrongholdGradeForTeleport;
            MaximumStrongholdGradeForTeleport = maximumStrongholdGradeForTeleport;
            // Filter and period are passed through DeepClone when present, and a null argument
            // leaves the property null.
            if (worldFilterForTeleport != null) WorldFilterForTeleport = worldFilterForTeleport.DeepClone();
            if (entryPeriod != null) EntryPeriod = entryPeriod.DeepClone();
        }

        public World(World x) : this(x.Id, x.Name, x.Description, x.WorldTypeInternal, x.IsMax, x.IsMaintenance, x.ReleaseDate, x.TerrainId, x.MinimumStrongholdGradeForTeleport, x.MaximumStrongholdGradeForTeleport, x.WorldFilterForTeleport, x.EntryPeriod)
        {
        }

        static World()
        {
            TypeRepository.Register(typeof(World), new ComplexTypeInfo(typeof(World), new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0),
                new RecordFieldInfo(typeof(string), "name", 1),
                new RecordFieldInfo(typeof(string), "description", 2),
                new RecordFieldInfo(typeof(WorldType?), "world_type", 3),
                new RecordFieldInfo(typeof(bool), "is_max", 4),
                new RecordFieldInfo(typeof(bool), "is_maintenance", 5),
                new RecordFieldInfo(typeof(DateTimeOffset), "release_date", 6),
                new RecordFieldInfo(typeof(int), "terrain_id", 7),
                new RecordFieldInfo(typeof(int?), "minimum_stronghold_grade_for_teleport", 8),
                new RecordFieldInfo(typeof(int?), "maximum_stronghold_grade_for_teleport", 9),
                new RecordFieldInfo(typeof(WorldFilterCondition), "world_filter_for_teleport", 10),
                new RecordFieldInfo(typeof(Period), "entry_period", 11),
            }, 246799681, New, null));
        }

        private static World New() => new World();

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return Name;
                case 2: return Description;
                case 3: return WorldTypeInternal;
                case 4: return IsMax;
                case 5: return IsMaintenance;
                case 6: return ReleaseDate;
                case 7: return TerrainId;
                case 8: return MinimumStrongholdGradeForTeleport;
                case 9: return MaximumStrongholdGradeForTeleport;
                case 10: return WorldFilterForTeleport;
                case 11: return EntryPeriod;
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: Name = (string)value; break;
                case 2: Description = (string)value; break;
                // The cast to WorldType? accepts null or a boxed WorldType, so this field, like
                // the two nullable grade bounds, may be set to null.
                case 3: WorldTypeInternal = (WorldType?)value; break;
                case 4: IsMax = (bool)value; break;
                case 5: IsMaintenance = (bool)value; break;
                case 6: ReleaseDate = (DateTimeOffset)value; break;
                case 7: TerrainId = (int)value; break;
                case 8: MinimumStrongholdGradeForTeleport = (int?)value; break;
                case 9: MaximumStrongholdGradeForTeleport = (int?)value; break;
                case 10: WorldFilterForTeleport = (WorldFilterCondition)value; break;
                // Assigned as given, without the cloning the constructor does.
                case 11: EntryPeriod = (Period)value; break;
            }
        }

        Identity IIdentifiable.Id => (Identity)Id;

        /// <summary>
        /// Only stores the repository; WorldFilterForTeleport and EntryPeriod are not given it.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository) => _inventories = repository;
    }
}
