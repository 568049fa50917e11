/*
 * Works out which world age a world is in by comparing the days elapsed since release with each
 * WorldAgeMaster's switching day. The ages come from an injected MasterRepository and the server
 * clock from an injected SyncRepository. CurrentWorldAgeMaster picks the current age, and
 * MinWorldAgeMasterId can raise it. UntilTimeToNextWorldAge finds and caches the next age, and
 * WorldAgeChanged turns that wait into a one-shot timer. The two serialized fields are registered
 * in the static constructor and accessed by index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels;

public class WorldAgeInfo : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
{
    /// <summary>
    /// Next age found by UntilTimeToNextWorldAge. It is reused while its switch still lies in the
    /// future.
    /// </summary>
    private WorldAgeMaster? _nextWorldAgeMaster;
    
    public WorldAgeMaster? CurrentWorldAgeMaster
    {
      get
      {
        TimeSpan elapsedTimeFromWorldReleaseDate = this.ElapsedTimeFromWorldReleaseDate;
        // Before release, the elapsed time is clamped to zero so that an age switching on day 0
        // still matches.
        if (elapsedTimeFromWorldReleaseDate < TimeSpan.Zero)
          elapsedTimeFromWorldReleaseDate = TimeSpan.Zero;
        // Ages sorted by Id are taken while their switching day has passed, and the last one taken
        // is kept. For example, switching days 0, 7 and 30 at 10.5 days elapsed give the day-7
        // age. TakeWhile stops at the first age not yet reached, even if a later id has already
        // passed.
        var worldAgeMaster = this._masters.WorldAges.OrderBy<WorldAgeMaster, int>(x => x.Id).TakeWhile<WorldAgeMaster>(x => x.DaysOfSwitching <= elapsedTimeFromWorldReleaseDate.TotalDays).LastOrDefault<WorldAgeMaster>();
        int id = worldAgeMaster.Id;
        int? minWorldAgeMasterId = this.MinWorldAgeMasterId;
        // When a minimum id is set and the computed age's id is below it, the master for the
        // minimum id is returned instead.
        if (id < minWorldAgeMasterId.GetValueOrDefault() & minWorldAgeMasterId.HasValue)
          return this.WorldAgeMaster;
        return worldAgeMaster;
      }
    }

    /// <summary>
    /// Counted from noon of the release day in the release offset, not from the exact release time.
    /// For example, a release at 09:00 reaches exactly 1.0 day at 12:00 the next day.
    /// </summary>
    private TimeSpan ElapsedTimeFromWorldReleaseDate => this._inventories.Time.CurrentServerTime - new DateTimeOffset(this.WorldReleaseDate.Year, this.WorldReleaseDate.Month, this.WorldReleaseDate.Day, 12, 0, 0, this.WorldReleaseDate.Offset);

    public TimeSpan ElapsedTimeFromCurrentWorldAge
    {
      get
      {
        return this.ElapsedTimeFromWorldReleaseDate - TimeSpan.FromDays((double)this.CurrentWorldAgeMaster.DaysOfSwitching);
      }
    }

    public TimeSpan? UntilTimeToNextWorldAge
    {
      get
      {
        TimeSpan elapsedFromReleaseDate = this.ElapsedTimeFromWorldReleaseDate;
        // A cached next age whose switch has not yet come is answered without querying the masters
        // again.
        if (this._nextWorldAgeMaster != null)
        {
          TimeSpan timeSpan = TimeSpan.FromDays((double) this._nextWorldAgeMaster.DaysOfSwitching) - elapsedFromReleaseDate;
          if (timeSpan.Ticks > 0L)
            return timeSpan;
        }
        WorldAgeMaster currentWorldAgeMaster = this.CurrentWorldAgeMaster;
        // The last age has no successor, so the result is null.
        if (currentWorldAgeMaster.IsLast)
          return new TimeSpan?();
        // Among ages with larger ids, skips those whose switching day has passed and caches the
        // first one still ahead. For example, current id 2, later ages at days 7 and 30, and 10
        // days elapsed give the day-30 age, 20 days away.
        this._nextWorldAgeMaster = this._masters.WorldAges.Where<WorldAgeMaster>(x => x.Id > currentWorldAgeMaster.Id).OrderBy<WorldAgeMaster, int>(x => x.Id).SkipWhile<WorldAgeMaster>(x => x.DaysOfSwitching <= elapsedFromReleaseDate.TotalDays).FirstOrDefault<WorldAgeMaster>();
        return new TimeSpan?(TimeSpan.FromDays((double)this._nextWorldAgeMaster!.DaysOfSwitching) - elapsedFromReleaseDate);
      }
    }

    public IObservable<Null> WorldAgeChanged
    {
      get
      {
        TimeSpan? untilTimeToNextWorldAge = this.UntilTimeToNextWorldAge;
        if (!untilTimeToNextWorldAge.HasValue)
          return Observable.Empty<Null>();
        // A wait longer than int.MaxValue milliseconds (about 24.8 days) gets no timer, the same
        // as when there is no next age.
        if (untilTimeToNextWorldAge.GetValueOrDefault().TotalMilliseconds > int.MaxValue)
          return Observable.Empty<Null>();
        // Observable.Timer fires once after the wait, so this emits a single null and then
        // completes.
        return Observable.Select<long, Null>(Observable.Timer(untilTimeToNextWorldAge.GetValueOrDefault()), _ => (Null) null);
      }
    }

    public DateTimeOffset WorldReleaseDate { get; set; }

    public int? MinWorldAgeMasterId { get; set; }

    public WorldAgeInfo()
    {
    }

    public WorldAgeInfo(DateTimeOffset worldReleaseDate, int? minWorldAgeMasterId)
    {
        this.WorldReleaseDate = worldReleaseDate;
        this.MinWorldAgeMasterId = minWorldAgeMasterId;
    }

    static WorldAgeInfo()
    {
      // Only min_world_age_master_id is flagged, and it is the only index the numeric accessors
      // handle.
      TypeRepository.Register(typeof (WorldAgeInfo), (RecordTypeInfo) new ComplexTypeInfo(typeof (WorldAgeInfo), (IEnumerable<RecordFieldInfo>) new RecordFieldInfo[2]
      {
        new RecordFieldInfo(typeof (DateTimeOffset), "world_release_date", 0, false),
        new RecordFieldInfo(typeof (int?), "min_world_age_master_id", 1, true)
      }, -384884420, (Func<object>) (() => (object) new WorldAgeInfo()), (Func<object, IRecordAccessor>) null));
    }

    object IRecordAccessor.Get(int index)
    {
      switch (index)
      {
        case 0:
          return this.WorldReleaseDate;
        case 1:
          return this.MinWorldAgeMasterId;
        default:
          return null;
      }
    }

    Number IRecordNumberAccessor.GetNumber(int index)
    {
      if (index != 1)
      {
      }
      else
        return (Number) this.MinWorldAgeMasterId;
      return new Number();
    }

    /// <summary>
    /// Negative indexes and indexes above 1 are ignored.
    /// </summary>
    void IRecordAccessor.Set(int index, object value)
    {
      if (index < 0)
        return;
      switch (index)
      {
        case 0:
          this.WorldReleaseDate = (DateTimeOffset) value;
          break;
        case 1:
          this.MinWorldAgeMasterId = (int?) value;
          break;
      }
    }

    void IRecordNumberAccessor.SetNumber(int index, Number value)
    {
      if (index != 1)
        return;
      this.MinWorldAgeMasterId = (int?) value;
    }
    
    protected MasterRepository _masters = default!;
    protected SyncRepository _inventories = default!;
    
    /// <summary>
    /// Stores the clock source that the elapsed-time members read.
    /// </summary>
    void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
    {
        _inventories = repository;
    }
    
    MasterRepository MasterRepository => _masters;

    void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
    {
        _masters = repository;
    }

    /// <summary>
    /// Master for MinWorldAgeMasterId, used as the override in CurrentWorldAgeMaster.
    /// </summary>
    public WorldAgeMaster? WorldAgeMaster => MasterRepository.GetWorldAge(MinWorldAgeMasterId);
}
