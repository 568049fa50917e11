/*
 * Base record for a timed war event, holding the shared fields and the time-derived values built
 * on them. The static constructor registers a field table with TypeRepository. Its indices 0 to 6
 * are the same ones the explicit Get/Set and GetNumber/SetNumber switches use, so the table and
 * the switches must change together. New maps a WarEventType to the matching subclass.
 * SetRepository supplies the SyncRepository whose server clock drives RemainderTime and Progress.
 */
using System;
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public abstract class WarEvent : IExpiration, IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<SyncRepository>
    {
        /// <summary>
        /// Subclasses override this; the base value matches the fallback that New uses for unknown
        /// discriminators.
        /// </summary>
        public virtual WarEventType Discriminator { get { return WarEventType.CrystalCastleUniqueBoss; } }
        /// <summary>
        /// Stays null until IDependent.SetRepository runs, so RemainderTime and Progress throw
        /// NullReferenceException if read before that.
        /// </summary>
        protected SyncRepository _inventories;
        public TimeSpan RemainderTime
        {
            // Negative spans are clamped, so an event that ended 5 seconds ago reports
            // TimeSpan.Zero rather than minus 5 seconds.
            get { var timeSpan = this.EndDate - this._inventories.Time.CurrentServerTime; return timeSpan.Ticks < 0 ? TimeSpan.Zero : timeSpan; }
        }
        /// <summary>
        /// Expiry falls one second after EndDate, not at EndDate itself.
        /// </summary>
        DateTimeOffset IExpiration.ExpiredDate { get { return this.EndDate + TimeSpan.FromSeconds(1); } }
        /// <summary>
        /// Position of the current server time between StartDate and EndDate, as computed by
        /// MyMath.Normalize.
        /// </summary>
        public float Progress { get { return MyMath.Normalize(_inventories.Time.CurrentServerTime, StartDate, EndDate); } }

        public int Id { get; set; }
        public DateTimeOffset StartDate { get; set; }
        public DateTimeOffset EndDate { get; set; }
        public bool IsVisible { get; set; }
        public string Description { get; set; }
        public string FieldBgmName { get; set; }
        public int ImageId { get; set; }

        public WarEvent()
        {
        }

        public WarEvent(int id, DateTimeOffset startDate, DateTimeOffset endDate, bool isVisible, string description, string fieldBgmName, int imageId)
        {
            this.Id = id;
            this.StartDate = startDate;
            this.EndDate = endDate;
            this.IsVisible = isVisible;
            this.Description = description;
            this.FieldBgmName = fieldBgmName;
            this.ImageId = imageId;
        }

        /// <summary>
        /// Creates an empty instance of the subclass for a discriminator; any value outside the
        /// listed cases falls back to WarEventCrystalCastleUniqueBoss.
        /// </summary>
        public static WarEvent New(WarEventType disc)
        {
            switch (disc)
            {
                case WarEventType.CrystalCastleUniqueBoss: return new WarEventCrystalCastleUniqueBoss();
                case WarEventType.CrystalCastleDomination: return new WarEventCrystalCastleDomination();
                case WarEventType.CrystalCastleWishSelecting: return new WarEventCrystalCastleWishSelecting();
                case WarEventType.LightMode: return new WarEventLightMode();
                case WarEventType.TimeAttack: return new WarEventTimeAttack();
                case WarEventType.Universe: return new WarEventUniverse();
                case WarEventType.DriftingFieldBoss: return new WarEventDriftingFieldBoss();
                default: return new WarEventCrystalCastleUniqueBoss();
            }
        }

        static WarEvent()
        {
            // Every subclass that New can return is listed here and passed into the base type
            // info.
            IEnumerable<Type> childTypes = new Type[]
            {
                typeof(WarEventCrystalCastleUniqueBoss),
                typeof(WarEventCrystalCastleDomination),
                typeof(WarEventCrystalCastleWishSelecting),
                typeof(WarEventLightMode),
                typeof(WarEventTimeAttack),
                typeof(WarEventUniverse),
                typeof(WarEventDriftingFieldBoss),
            };
            // Each entry gives a field's type, record key and index; the final flag is true
            // exactly for the int and bool fields that GetNumber and SetNumber handle (0, 3 and
            // 6).
            TypeRepository.Register(typeof(WarEvent), new MergedBaseTypeInfo(typeof(WarEvent), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(int), "id", 0, true),
                new RecordFieldInfo(typeof(DateTimeOffset), "start_date", 1, false),
                new RecordFieldInfo(typeof(DateTimeOffset), "end_date", 2, false),
                new RecordFieldInfo(typeof(bool), "is_visible", 3, true),
                new RecordFieldInfo(typeof(string), "description", 4, false),
                new RecordFieldInfo(typeof(string), "field_bgm_name", 5, false),
                new RecordFieldInfo(typeof(int), "image_id", 6, true),
            }, 1849100859, childTypes, null));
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
                // Unknown indices yield null rather than throwing.
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (Number)this.Id;
                case 3: return (Number)this.IsVisible;
                case 6: return (Number)this.ImageId;
                default: return default(Number);
            }
        }

        /// <summary>
        /// Values are unboxed with direct casts, so a value of the wrong boxed type throws
        /// InvalidCastException; unknown indices are silently ignored.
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
            }
        }

        /// <summary>
        /// Only the numeric indices 0, 3 and 6 are written; string and date fields cannot be set
        /// through a Number.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: this.Id = (int)value; break;
                case 3: this.IsVisible = (bool)value; break;
                case 6: this.ImageId = (int)value; break;
            }
        }

        /// <summary>
        /// Identity is derived from the integer Id.
        /// </summary>
        Identity IIdentifiable.Id { get { return this.Id.ToIdentity(); } }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            this._inventories = repository;
        }
    }
}
