/*
 * Defines three kinds of SalesPeriod, each reporting its kind through Discriminator and adding its
 * own fields alongside a period length in seconds. One kind holds seconds after last access with
 * an optional end date and limit count, one a stronghold grade, and one a world-age master id.
 * Each registers its fields with TypeRepository as a MergedChildTypeInfo and mirrors that table in
 * Get and Set, plus GetNumber and SetNumber for the fields flagged true. The SetRepository methods
 * store the repository in fields inherited from SalesPeriod, and SalesPeriodWorldAge resolves its
 * WorldAgeMaster through the base class's MasterRepository.
 */
using GeneratedCommon;
using GeneratedCommon.Repository;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GeneratedCommon.Dependency;
using System;

namespace Belsavio.DataModels
{
    /// <summary>
    /// ある時刻の瞬間、以後のログイン時点のみ可能
    /// </summary>
    public class SalesPeriodAfterLastAccess : SalesPeriod, IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>
    {
        /// <summary>
        /// The value comes from the type, not from instance state, and it is not part of the
        /// registered field table.
        /// </summary>
        public override SalesPeriodType Discriminator { get => global::Belsavio.DataModels.SalesPeriodType.AfterLastAccess; }

        /// <summary>
        /// 最後のアクセスから何秒経って一致するか
        /// </summary>
        public int SecondsAfterLastAccess { get; set; }

        /// <summary>
        /// 期間の長さ
        /// </summary>
        public int TimeSpanSeconds { get; set; }

        /// <summary>
        /// 終了日
        /// </summary>
        public DateTimeOffset? EndDate { get; set; }

        /// <summary>
        /// 制限回数
        /// </summary>
        public int? LimitCount { get; set; }

        public SalesPeriodAfterLastAccess()
        {
        }

        /// <summary>
        /// Takes values as given with no range check; a null endDate or limitCount stays null.
        /// </summary>
        public SalesPeriodAfterLastAccess(int secondsAfterLastAccess, int timeSpanSeconds, DateTimeOffset? endDate, int? limitCount)
        {
            this.SecondsAfterLastAccess = secondsAfterLastAccess;
            this.TimeSpanSeconds = timeSpanSeconds;
            this.EndDate = endDate;
            this.LimitCount = limitCount;
        }

        static SalesPeriodAfterLastAccess()
        {
            // Indices 0 to 3 must match the switch cases below. Indices 0, 1 and 3 are flagged
            // true and are exactly the ones GetNumber and SetNumber handle. end_date, at index 2,
            // is flagged false and is reachable only through Get and Set.
            TypeRepository.Register(typeof(SalesPeriodAfterLastAccess), new MergedChildTypeInfo(typeof(SalesPeriodAfterLastAccess), new RecordFieldInfo[] { new RecordFieldInfo(typeof(int), "seconds_after_last_access", 0, true), new RecordFieldInfo(typeof(int), "time_span_seconds", 1, true), new RecordFieldInfo(typeof(DateTimeOffset?), "end_date", 2, false), new RecordFieldInfo(typeof(int?), "limit_count", 3, true) }, 1723711109, () => new SalesPeriodAfterLastAccess(), 4, null));
        }
        /// <summary>
        /// Returns values boxed. A null EndDate or LimitCount comes back as null, the same as an
        /// unknown index.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return this.@SecondsAfterLastAccess;
                case 1:
                    return this.@TimeSpanSeconds;
                case 2:
                    return this.@EndDate;
                case 3:
                    return this.@LimitCount;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Index 2 falls to default because EndDate has no Number form here. LimitCount is
        /// converted from int? as is, so what a null becomes is decided by Number's conversion.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return (Number)this.@SecondsAfterLastAccess;
                case 1:
                    return (Number)this.@TimeSpanSeconds;
                case 3:
                    return (Number)this.@LimitCount;
                default:
                    return default;
            }
        }

        /// <summary>
        /// These are unboxing casts. Null at index 0 or 1 throws NullReferenceException because int
        /// cannot hold null, while indices 2 and 3 accept null. A boxed long at any index throws
        /// InvalidCastException.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    this.@SecondsAfterLastAccess = (int)value;
                    break;
                case 1:
                    this.@TimeSpanSeconds = (int)value;
                    break;
                case 2:
                    this.@EndDate = (DateTimeOffset?)value;
                    break;
                case 3:
                    this.@LimitCount = (int?)value;
                    break;
            }
        }

        /// <summary>
        /// Handles only the three fields flagged true. A Number at index 2 is ignored, as is any
        /// unknown index.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    this.@SecondsAfterLastAccess = (int)value;
                    break;
                case 1:
                    this.@TimeSpanSeconds = (int)value;
                    break;
                case 3:
                    this.@LimitCount = (int?)value;
                    break;
            }
        }

        /// <summary>
        /// Stores into _inventories inherited from SalesPeriod; there are no nested values to
        /// forward it to.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            this._inventories = repository;
        }
    }

    /// <summary>
    /// 城塞のランク数
    /// </summary>
    public class SalesPeriodStronghold : SalesPeriod, IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>
    {
        public override SalesPeriodType Discriminator { get => global::Belsavio.DataModels.SalesPeriodType.Stronghold; }

        /// <summary>
        /// 城塞ランク
        /// </summary>
        public int StrongholdGrade { get; set; }

        /// <summary>
        /// 期間の長さ
        /// </summary>
        public int TimeSpanSeconds { get; set; }

        public SalesPeriodStronghold()
        {
        }

        public SalesPeriodStronghold(int strongholdGrade, int timeSpanSeconds)
        {
            this.StrongholdGrade = strongholdGrade;
            this.TimeSpanSeconds = timeSpanSeconds;
        }

        static SalesPeriodStronghold()
        {
            // Both fields are flagged true, and both are handled by GetNumber and SetNumber as
            // well as by Get and Set.
            TypeRepository.Register(typeof(SalesPeriodStronghold), new MergedChildTypeInfo(typeof(SalesPeriodStronghold), new RecordFieldInfo[] { new RecordFieldInfo(typeof(int), "stronghold_grade", 0, true), new RecordFieldInfo(typeof(int), "time_span_seconds", 1, true) }, -678746950, () => new SalesPeriodStronghold(), 3, null));
        }
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return this.@StrongholdGrade;
                case 1:
                    return this.@TimeSpanSeconds;
                default:
                    return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return (Number)this.@StrongholdGrade;
                case 1:
                    return (Number)this.@TimeSpanSeconds;
                default:
                    return default;
            }
        }

        /// <summary>
        /// As in the class above, null at either index throws on unboxing, and a boxed type other
        /// than int throws InvalidCastException.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    this.@StrongholdGrade = (int)value;
                    break;
                case 1:
                    this.@TimeSpanSeconds = (int)value;
                    break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    this.@StrongholdGrade = (int)value;
                    break;
                case 1:
                    this.@TimeSpanSeconds = (int)value;
                    break;
            }
        }

        /// <summary>
        /// Stores into the inherited _inventories; nothing is forwarded.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            this._inventories = repository;
        }
    }

    public class SalesPeriodWorldAge : SalesPeriod, IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        public override SalesPeriodType Discriminator { get => global::Belsavio.DataModels.SalesPeriodType.WorldAge; }

        /// <summary>
        /// ワールド
        /// </summary>
        public int WorldAgeMasterId { get; set; }

        /// <summary>
        /// 期間の長さ
        /// </summary>
        public int TimeSpanSeconds { get; set; }

        public SalesPeriodWorldAge()
        {
        }

        public SalesPeriodWorldAge(int worldAgeMasterId, int timeSpanSeconds)
        {
            this.WorldAgeMasterId = worldAgeMasterId;
            this.TimeSpanSeconds = timeSpanSeconds;
        }

        static SalesPeriodWorldAge()
        {
            // Both fields are flagged true and appear in all four accessors at the same indices.
            TypeRepository.Register(typeof(SalesPeriodWorldAge), new MergedChildTypeInfo(typeof(SalesPeriodWorldAge), new RecordFieldInfo[] { new RecordFieldInfo(typeof(int), "world_age_master_id", 0, true), new RecordFieldInfo(typeof(int), "time_span_seconds", 1, true) }, 2110525982, () => new SalesPeriodWorldAge(), 5, null));
        }
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return this.@WorldAgeMasterId;
                case 1:
                    return this.@TimeSpanSeconds;
                default:
                    return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return (Number)this.@WorldAgeMasterId;
                case 1:
                    return (Number)this.@TimeSpanSeconds;
                default:
                    return default;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    this.@WorldAgeMasterId = (int)value;
                    break;
                case 1:
                    this.@TimeSpanSeconds = (int)value;
                    break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    this.@WorldAgeMasterId = (int)value;
                    break;
                case 1:
                    this.@TimeSpanSeconds = (int)value;
                    break;
            }
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            this._inventories = repository;
        }

        /// <summary>
        /// Stores into the inherited _masters; nothing is forwarded.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            this._masters = repository;
        }

        /// <summary>
        /// Resolved on every read, not cached: each access asks the base class's MasterRepository
        /// for the entry keyed by the current WorldAgeMasterId, so changing the id changes the
        /// result.
        /// </summary>
        public WorldAgeMaster WorldAgeMaster { get => this.MasterRepository.GetWorldAge(this.WorldAgeMasterId); }
    }
}
