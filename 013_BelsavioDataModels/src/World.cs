/*
 * Holds a world record that a serializer reads and writes by field index, along with values
 * derived from the server clock and the user's state. The static constructor registers twelve
 * fields. The Get/Set and GetNumber/SetNumber accessors map those same indexes to properties, so
 * all of them must stay in step. A SyncRepository and a MasterRepository must be injected through
 * the two SetRepository methods before any derived member is read; both setters also pass their
 * repository on to the nested WorldAgeInfo. The entry-period members compare the server time with
 * EntryPeriod, and TerrainMaster resolves TerrainId through the master data.
 */
using System;
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

namespace Belsavio.DataModels;

public class World : IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<SyncRepository>, IDependent<MasterRepository>
{
    /// <summary>
    /// Supplies the user's home and present world ids and the server clock. It is null until
    /// SetRepository runs, so the derived members that read it fail before then.
    /// </summary>
    protected SyncRepository _inventories = default!;
    protected MasterRepository _masters = default!;
    /// <summary>
    /// True when the user's home world id equals this world's Id.
    /// </summary>
    public bool IsHome => _inventories.User.Item.HomeWorldId == this.Id;
    private int PresentWorldId => this._inventories.User.Item.PresentWorldId;
    /// <summary>
    /// True when the user is currently in a different world. For example, Id 5 with PresentWorldId
    /// 3 gives true.
    /// </summary>
    public bool IsWatching => this.Id != this.PresentWorldId;

    /// <summary>
    /// Uses the exact release timestamp, unlike WorldAgeInfo's own elapsed time, which counts from
    /// noon of the release day. The result is negative while the server time is still before
    /// release.
    /// </summary>
    public TimeSpan ElapsedFromReleaseDate => this._inventories.Time.CurrentServerTime - this.WorldAgeInfo.WorldReleaseDate;

    /// <summary>
    /// Fourteen days: the window after release during which IsNew holds.
    /// </summary>
    private readonly TimeSpan _showNewMarkExpirationDate = new TimeSpan(14, 0, 0, 0);

    /// <summary>
    /// CompareTo gives -1 only for a strictly shorter span, so a world released exactly 14 days ago
    /// is no longer new. A world not yet released has a negative elapsed time and counts as new.
    /// </summary>
    public bool IsNew => this.ElapsedFromReleaseDate.CompareTo(this._showNewMarkExpirationDate) == -1;

    /// <summary>
    /// A missing world type maps to the enum's default value.
    /// </summary>
    public WorldType WorldType => this.WorldTypeInternal.GetValueOrDefault();

    private DateTimeOffset CurrentTime => this._inventories.Time.CurrentServerTime;

    /// <summary>
    /// With no EntryPeriod, entry is always accepted. With one, Start is inclusive and End is
    /// exclusive, so a server time equal to End yields AfterPeriod.
    /// </summary>
    public World.EntryState GetEntryState()
    {
        if (this.EntryPeriod != null)
        {
            DateTimeOffset now = this.CurrentTime;
            if (now < this.EntryPeriod.Start)
                return World.EntryState.BeforePeriod;
            if (now >= this.EntryPeriod.End)
                return World.EntryState.AfterPeriod;
        }

        return World.EntryState.Accepting;
    }

    /// <summary>
    /// Null when there is no EntryPeriod. Otherwise this is the time left until entry opens, which
    /// turns negative once the period has started.
    /// </summary>
    public TimeSpan? DurationForEntryStart
    {
        get
        {
            DateTimeOffset? start = this.EntryPeriod?.Start;
            if (!start.HasValue)
                return new TimeSpan?();
            DateTimeOffset now = this.CurrentTime;
            return new TimeSpan?(start.GetValueOrDefault() - now);
        }
    }

    /// <summary>
    /// Works like DurationForEntryStart but measures to End. For example, End at 18:00 with a
    /// server time of 15:30 gives 2h30m.
    /// </summary>
    public TimeSpan? DurationForEntryEnd
    {
        get
        {
            DateTimeOffset? end = this.EntryPeriod?.End;
            if (!end.HasValue)
                return new TimeSpan?();
            DateTimeOffset now = this.CurrentTime;
            return new TimeSpan?(end.GetValueOrDefault() - now);
        }
    }

    public int Id { get; set; }

    public string Name { get; set; }

    public string Description { get; set; }

    /// <summary>
    /// Nullable value behind WorldType; it is the value stored at field index 3.
    /// </summary>
    internal WorldType? WorldTypeInternal { get; set; }

    public bool IsMax { get; set; }

    public bool IsMaintenance { get; set; }

    public WorldAgeInfo WorldAgeInfo { get; set; } = null!;

    public int TerrainId { get; set; }

    public int? MinimumStrongholdGradeForTeleport { get; set; }

    public int? MaximumStrongholdGradeForTeleport { get; set; }

    public WorldFilterCondition? WorldFilterForTeleport { get; set; }

    public Period? EntryPeriod { get; set; }

    /// <summary>
    /// Parameterless constructor that the factory lambda in the type registration calls.
    /// </summary>
    public World()
    {
    }

    public World(
      int id,
      string name,
      string description,
      WorldType? worldTypeInternal,
      bool isMax,
      bool isMaintenance,
      WorldAgeInfo worldAgeInfo,
      int terrainId,
      int? minimumStrongholdGradeForTeleport,
      int? maximumStrongholdGradeForTeleport,
      WorldFilterCondition? worldFilterForTeleport,
      Period? entryPeriod)
    {
        this.Id = id;
        this.Name = name;
        this.Description = description;
        this.WorldTypeInternal = worldTypeInternal;
        this.IsMax = isMax;
        this.IsMaintenance = isMaintenance;
        this.WorldAgeInfo = worldAgeInfo;
        this.TerrainId = terrainId;
        this.MinimumStrongholdGradeForTeleport = minimumStrongholdGradeForTeleport;
        this.MaximumStrongholdGradeForTeleport = maximumStrongholdGradeForTeleport;
        this.WorldFilterForTeleport = worldFilterForTeleport;
        this.EntryPeriod = entryPeriod;
    }

    static World()
    {
      // Each entry gives the type, wire name, index and a flag. The flag is true exactly for
      // indexes 0, 3, 4, 5, 7, 8 and 9, which are the ones GetNumber and SetNumber handle. Adding
      // a field therefore means changing this table and all four accessors.
      TypeRepository.Register(typeof (World), (RecordTypeInfo) new ComplexTypeInfo(typeof (World), (IEnumerable<RecordFieldInfo>) new RecordFieldInfo[12]
      {
        new RecordFieldInfo(typeof (int), "id", 0, true),
        new RecordFieldInfo(typeof (string), "name", 1, false),
        new RecordFieldInfo(typeof (string), "description", 2, false),
        new RecordFieldInfo(typeof (WorldType?), "world_type", 3, true),
        new RecordFieldInfo(typeof (bool), "is_max", 4, true),
        new RecordFieldInfo(typeof (bool), "is_maintenance", 5, true),
        new RecordFieldInfo(typeof (WorldAgeInfo), "world_age_info", 6, false),
        new RecordFieldInfo(typeof (int), "terrain_id", 7, true),
        new RecordFieldInfo(typeof (int?), "minimum_stronghold_grade_for_teleport", 8, true),
        new RecordFieldInfo(typeof (int?), "maximum_stronghold_grade_for_teleport", 9, true),
        new RecordFieldInfo(typeof (WorldFilterCondition), "world_filter_for_teleport", 10, false),
        new RecordFieldInfo(typeof (Period), "entry_period", 11, false)
      }, -474086502, (Func<object>) (() => (object) new World()), (Func<object, IRecordAccessor>) null));
    }

    /// <summary>
    /// Boxes the property at the given index; any index outside 0 to 11 gives null.
    /// </summary>
    object IRecordAccessor.Get(int index)
    {
        switch (index)
        {
            case 0:
                return this.Id;
            case 1:
                return this.Name;
            case 2:
                return this.Description;
            case 3:
                return this.WorldTypeInternal;
            case 4:
                return this.IsMax;
            case 5:
                return this.IsMaintenance;
            case 6:
                return this.WorldAgeInfo;
            case 7:
                return this.TerrainId;
            case 8:
                return this.MinimumStrongholdGradeForTeleport;
            case 9:
                return this.MaximumStrongholdGradeForTeleport;
            case 10:
                return this.WorldFilterForTeleport;
            case 11:
                return this.EntryPeriod;
            default:
                return null;
        }
    }

    /// <summary>
    /// Numeric view of the flagged fields only. Every other index returns a default Number.
    /// </summary>
    Number IRecordNumberAccessor.GetNumber(int index)
    {
        switch (index)
        {
            case 0:
                return  (Number)this.Id;
            case 3:
                WorldType? worldTypeInternal = this.WorldTypeInternal;
                // Converts WorldType? to int?, so the enum passes through Number as its integer
                // value and null stays null.
                return (Number) (worldTypeInternal.HasValue ? new int?((int) worldTypeInternal.GetValueOrDefault()) : new int?());
            case 4:
                return (Number) this.IsMax;
            case 5:
                return (Number) this.IsMaintenance;
            case 7:
                return (Number) this.TerrainId;
            case 8:
                return (Number) this.MinimumStrongholdGradeForTeleport;
            case 9:
                return (Number) this.MaximumStrongholdGradeForTeleport;
        }
        return new Number();
    }

    /// <summary>
    /// Casts the boxed value to the property's type, so a value of the wrong type throws on the
    /// cast. Unknown indexes are ignored.
    /// </summary>
    void IRecordAccessor.Set(int index, object value)
    {
        switch (index)
        {
            case 0:
                this.Id = (int) value;
                return;
            case 1:
                this.Name = (string) value;
                return;
            case 2:
                this.Description = (string) value;
                break;
            case 3:
                this.WorldTypeInternal = (WorldType?) value;
                break;
            case 4:
                this.IsMax = (bool) value;
                break;
            case 5:
                this.IsMaintenance = (bool) value;
                break;
            case 6:
                this.WorldAgeInfo = (WorldAgeInfo) value;
                break;
            case 7:
                this.TerrainId = (int) value;
                break;
            case 8:
                this.MinimumStrongholdGradeForTeleport = (int?) value;
                break;
            case 9:
                this.MaximumStrongholdGradeForTeleport = (int?) value;
                break;
            case 10:
                this.WorldFilterForTeleport = (WorldFilterCondition) value;
                break;
            case 11:
                this.EntryPeriod = (Period?) value;
                break;
        }
    }

    /// <summary>
    /// Reverse of GetNumber. Index 3 turns the int? back into a WorldType?, with null staying null.
    /// Indexes that are not flagged numeric are ignored.
    /// </summary>
    void IRecordNumberAccessor.SetNumber(int index, Number value)
    {
        switch (index)
        {
            case 0:
                this.Id = (int) value;
                break;
            case 3:
                int? nullable = (int?) value;
                this.WorldTypeInternal = (WorldType?) (nullable.HasValue ? new WorldType?((WorldType) nullable.GetValueOrDefault()) : new WorldType?());
                break;
            case 4:
                this.IsMax = (bool) value;
                break;
            case 5:
                this.IsMaintenance = (bool) value;
                break;
            case 7:
                this.TerrainId = (int) value;
                break;
            case 8:
                this.MinimumStrongholdGradeForTeleport = (int?) value;
                break;
            case 9:
                this.MaximumStrongholdGradeForTeleport = (int?) value;
                break;
        }
    }

    /// <summary>
    /// Exposes the integer Id as an Identity.
    /// </summary>
    Identity IIdentifiable.Id => this.Id.ToIdentity();
    /// <summary>
    /// Also forwards the repository into WorldAgeInfo when it is set, because its elapsed-time
    /// members read the server clock from this repository.
    /// </summary>
    void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
    {
      this._inventories = repository;
      if (this.WorldAgeInfo == null)
        return;
      this.WorldAgeInfo.SetRepository<SyncRepository>(repository);
    }

    MasterRepository MasterRepository => this._masters;

    /// <summary>
    /// Mirrors the SyncRepository setter; WorldAgeInfo needs the master data to resolve its world
    /// age masters.
    /// </summary>
    void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
    {
      this._masters = repository;
      if (this.WorldAgeInfo == null)
        return;
      this.WorldAgeInfo.SetRepository<MasterRepository>(repository);
    }

    /// <summary>
    /// Requires the MasterRepository to be injected first.
    /// </summary>
    public TerrainMaster? TerrainMaster => this.MasterRepository.GetTerrain(new int?(this.TerrainId));

    /// <summary>
    /// Result of GetEntryState, relative to EntryPeriod.
    /// </summary>
    public enum EntryState
    {
      Accepting,
      BeforePeriod,
      AfterPeriod,
    }
}
