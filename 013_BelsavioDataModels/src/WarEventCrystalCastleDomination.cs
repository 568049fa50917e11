/*
 * Extends the war event record with a domination timer, known either as an absolute finish time or
 * as a stored count of remaining seconds. It registers the full field table again, indices 0 to 9
 * including the base fields. It also reimplements the record accessor interfaces so the three
 * added fields can be reached by index. GetRemainderDominatingTimer resolves the two timer forms
 * against the server clock. WarEventExtensions exposes that timer on any WarEvent and returns null
 * for other event kinds.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class WarEventCrystalCastleDomination : WarEvent, IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>
    {
        public override WarEventType Discriminator { get { return WarEventType.CrystalCastleDomination; } }
        /// <summary>
        /// DominatingFinishDate takes precedence over RemainingDominatingTimerSeconds, and if
        /// neither is set the result is null, meaning no timer is known. With a finish date 30
        /// seconds after the current server time the result is 30 seconds; once that moment passes
        /// it stays at zero.
        /// </summary>
        public TimeSpan? GetRemainderDominatingTimer()
        {
            if (this.DominatingFinishDate != null)
            {
                // Uses the server clock from the injected SyncRepository, so SetRepository must
                // have run first.
                var timeSpan = this.DominatingFinishDate.Value - this._inventories.Time.CurrentServerTime;
                return timeSpan.Ticks < 0 ? TimeSpan.Zero : timeSpan;
            }
            else if (this.RemainingDominatingTimerSeconds != null)
            {
                // The stored seconds are returned as they are, without reference to the server
                // clock, so this value does not count down between updates.
                return TimeSpan.FromSeconds((int)this.RemainingDominatingTimerSeconds);
            }
            else
            {
                return null;
            }
        }

        public DateTimeOffset? DominatingFinishDate { get; set; }
        public int? RemainingDominatingTimerSeconds { get; set; }
        /// <summary>
        /// Not read by GetRemainderDominatingTimer; in this class it is only stored and exposed
        /// through the record accessors.
        /// </summary>
        public int DominatingTimerSeconds { get; set; }

        public WarEventCrystalCastleDomination()
        {
        }

        /// <summary>
        /// Assigns the base fields directly instead of chaining to the base constructor, so it must
        /// be kept in step if WarEvent gains fields.
        /// </summary>
        public WarEventCrystalCastleDomination(int id, DateTimeOffset startDate, DateTimeOffset endDate, bool isVisible, string description, string fieldBgmName, int imageId, DateTimeOffset? dominatingFinishDate, int? remainingDominatingTimerSeconds, int dominatingTimerSeconds)
        {
            this.Id = id;
            this.StartDate = startDate;
            this.EndDate = endDate;
            this.IsVisible = isVisible;
            this.Description = description;
            this.FieldBgmName = fieldBgmName;
            this.ImageId = imageId;
            this.DominatingFinishDate = dominatingFinishDate;
            this.RemainingDominatingTimerSeconds = remainingDominatingTimerSeconds;
            this.DominatingTimerSeconds = dominatingTimerSeconds;
        }

        static WarEventCrystalCastleDomination()
        {
            // The list repeats indices 0 to 6 from WarEvent and adds 7 to 9. The lambda lets the
            // type info create instances, and the numeric flag again marks exactly the indices
            // GetNumber handles (0, 3, 6, 8 and 9).
            TypeRepository.Register(typeof(WarEventCrystalCastleDomination), new MergedChildTypeInfo(typeof(WarEventCrystalCastleDomination), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(int), "id", 0, true),
                new RecordFieldInfo(typeof(DateTimeOffset), "start_date", 1, false),
                new RecordFieldInfo(typeof(DateTimeOffset), "end_date", 2, false),
                new RecordFieldInfo(typeof(bool), "is_visible", 3, true),
                new RecordFieldInfo(typeof(string), "description", 4, false),
                new RecordFieldInfo(typeof(string), "field_bgm_name", 5, false),
                new RecordFieldInfo(typeof(int), "image_id", 6, true),
                new RecordFieldInfo(typeof(DateTimeOffset?), "dominating_finish_date", 7, false),
                new RecordFieldInfo(typeof(int?), "remaining_dominating_timer_seconds", 8, true),
                new RecordFieldInfo(typeof(int), "dominating_timer_seconds", 9, true),
            }, 1911224180, () => new WarEventCrystalCastleDomination(), 2, null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return this.Id;
                case 1: return this.StartDate;
                case 2: return this.EndDate;
                case 3: return this.IsVisible;
                case 4: return this.Description;
                case 5: return this.FieldBgmName;
                case 6: return this.ImageId;
                // Nullable fields box to null when unset.
                case 7: return this.DominatingFinishDate;
                case 8: return this.RemainingDominatingTimerSeconds;
                case 9: return this.DominatingTimerSeconds;
                default: return null;
            }
        }

        /// <summary>
        /// Index 7 is a date, so it returns default(Number) like any unlisted index.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (Number)this.Id;
                case 3: return (Number)this.IsVisible;
                case 6: return (Number)this.ImageId;
                case 8: return (Number)this.RemainingDominatingTimerSeconds;
                case 9: return (Number)this.DominatingTimerSeconds;
                default: return default(Number);
            }
        }

        /// <summary>
        /// Because this class lists IRecordAccessor again, these explicit implementations replace
        /// WarEvent's for this type, so indices 0 to 6 must stay handled here too.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: this.Id = (int)value; break;
                case 1: this.StartDate = (DateTimeOffset)value; break;
                case 2: this.EndDate = (DateTimeOffset)value; break;
                case 3: this.IsVisible = (bool)value; break;
                case 4: this.Description = (string)value; break;
                case 5: this.FieldBgmName = (string)value; break;
                case 6: this.ImageId = (int)value; break;
                // Casting a null object to DateTimeOffset? or int? yields null, so passing null
                // clears these fields instead of throwing.
                case 7: this.DominatingFinishDate = (DateTimeOffset?)value; break;
                case 8: this.RemainingDominatingTimerSeconds = (int?)value; break;
                case 9: this.DominatingTimerSeconds = (int)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: this.Id = (int)value; break;
                case 3: this.IsVisible = (bool)value; break;
                case 6: this.ImageId = (int)value; break;
                case 8: this.RemainingDominatingTimerSeconds = (int?)value; break;
                case 9: this.DominatingTimerSeconds = (int)value; break;
            }
        }

        /// <summary>
        /// Reimplemented because the class lists IDependent again; it sets the same protected field
        /// that the base implementation sets.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            this._inventories = repository;
        }
    }
    /// <summary>
    /// Lets callers read domination data from any WarEvent; both methods return null when the event
    /// is not a WarEventCrystalCastleDomination.
    /// </summary>
    public static class WarEventExtensions
    {
        public static DateTimeOffset? GetDominatingFinishDate(this WarEvent warEvent) { return (warEvent as WarEventCrystalCastleDomination)?.DominatingFinishDate; }
        public static TimeSpan? GetDominatingTimer(this WarEvent warEvent) { return (warEvent as WarEventCrystalCastleDomination)?.GetRemainderDominatingTimer(); }
    }
}
