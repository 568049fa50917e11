/*
 * Describes one rally attack, from its promotion through marching to the end of the engagement.
 * Promoter, destination, the three timestamps and an optional soldier capacity are registered as
 * record fields 0–6. A null FinishDate marks the marching phase, and IsMarshaling drives both
 * GetRemainingTime and GetProgress, which choose their time window from it. IsPromoters needs
 * SyncRepository. SetRepository stores that repository, like the master repository, and passes
 * both on to Promoter and Destination.
 */
using System;
using System.Reactive.Linq;
using GeneratedCommon;
using GeneratedCommon.Api;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.ComponentModel;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    /// <summary>
    /// 援軍（集結攻撃）情報
    /// </summary>
    public class RallyAttackInfo : IRecordAccessor, IIdentifiable, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        protected MasterRepository _masters;
        protected SyncRepository _inventories;

        /// <summary>
        /// 発起者か
        /// </summary>
        public bool IsPromoters => Promoter.Owner.Id == _inventories.User.Item.Id;

        /// <summary>
        /// 移動中か
        /// </summary>
        public bool IsMarshaling { get { return !FinishDate.HasValue; } }

        /// <summary>
        /// 着弾までの残り時間
        /// </summary>
        public TimeSpan GetRemainingTime(DateTimeOffset currentServerTime)
        {
            // While marching the target is StartDate, afterwards FinishDate. For example,
            // StartDate 10:05 with server time 10:02 gives 3 minutes.
            TimeSpan remaining = IsMarshaling ? StartDate - currentServerTime : FinishDate.Value - currentServerTime;
            // A past target would give a negative span, so it is clamped to zero: at 10:06 in the
            // example the result is zero rather than −1 minute.
            if (remaining.Ticks < 0) return TimeSpan.Zero;
            return remaining;
        }

        /// <summary>
        /// 行軍の場合は進行度
        /// 防衛の場合は援軍が到着してからの減少度
        /// </summary>
        public float GetProgress(DateTimeOffset currentServerTime)
        {
            // While marching, the window runs from PromotionDate to StartDate; once FinishDate
            // exists it runs from StartDate to FinishDate. For example, PromotionDate 10:00 and
            // StartDate 10:10 give a 10-minute marching window.
            DateTimeOffset start = IsMarshaling ? PromotionDate : StartDate;
            DateTimeOffset end = IsMarshaling ? StartDate : FinishDate.Value;
            // The fraction is computed by MyMath.Normalize over the chosen window.
            return System.MyMath.Normalize(currentServerTime, start, end);
        }


        /// <summary>
        /// Id
        /// </summary>
        public int Id { get; set; }

        public FieldDetailEmpire Promoter { get; set; }

        /// <summary>
        /// 目的地
        /// </summary>
        public FieldDetail Destination { get; set; }

        /// <summary>
        /// 発行日時（対象フィールドからの砲撃があった際の更新）
        /// </summary>
        public DateTimeOffset PromotionDate { get; set; }

        /// <summary>
        /// 開始時刻
        /// </summary>
        public DateTimeOffset StartDate { get; set; }

        /// <summary>
        /// 終了時刻
        /// </summary>
        public DateTimeOffset? FinishDate { get; set; }

        /// <summary>
        /// 兵輸送容量
        /// </summary>
        public int? SoldierCapacity { get; set; }


        public RallyAttackInfo() { }

        /// <summary>
        /// Promoter and Destination are passed through DeepClone when non-null; value fields are
        /// assigned as given.
        /// </summary>
        public RallyAttackInfo(int id, FieldDetailEmpire promoter, FieldDetail destination, DateTimeOffset promotionDate, DateTimeOffset startDate, DateTimeOffset? finishDate, int? soldierCapacity)
        {
            Id = id;
            if (promoter != null) Promoter = promoter.DeepClone();
            if (destination != null) Destination = destination.DeepClone();
            PromotionDate = promotionDate;
            StartDate = startDate;
            FinishDate = finishDate;
            SoldierCapacity = soldierCapacity;
        }
        /// <summary>
        /// Builds from another instance through the main constructor.
        /// </summary>
        public RallyAttackInfo(RallyAttackInfo x) :
            this(x.Id, x.Promoter, x.Destination, x.PromotionDate, x.StartDate, x.FinishDate, x.SoldierCapacity)
        { }

        static RallyAttackInfo()
        {
            // Indexes 0–6 here must match the Get and Set switches.
            TypeRepository.Register(typeof(RallyAttackInfo), new ComplexTypeInfo(typeof(RallyAttackInfo), new[]{new RecordFieldInfo(typeof(int),	"id", 0)	, new RecordFieldInfo(typeof(FieldDetailEmpire),	"promoter", 1)	, new RecordFieldInfo(typeof(FieldDetail),	"destination", 2)	, new RecordFieldInfo(typeof(DateTimeOffset),	"promotion_date", 3)	, new RecordFieldInfo(typeof(DateTimeOffset),	"start_date", 4)	, new RecordFieldInfo(typeof(DateTimeOffset?),	"finish_date", 5)	, new RecordFieldInfo(typeof(int?),	"soldier_capacity", 6)	}
, -1626710566, New, null));
        }
        private static RallyAttackInfo New()
        {
            return new RallyAttackInfo();
        }

        #region IRecordAccessor

        object IRecordAccessor.Get(int index)
        {
            // Indexes outside 0–6 return null; value-typed fields come back boxed.
            switch (index)
            {
                case 0:
                    return Id;
                case 1:
                    return Promoter;
                case 2:
                    return Destination;
                case 3:
                    return PromotionDate;
                case 4:
                    return StartDate;
                case 5:
                    return FinishDate;
                case 6:
                    return SoldierCapacity;
            }
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            // A null value for index 0, 3 or 4 throws when unboxed, since those fields are not
            // nullable; unknown indexes are ignored.
            switch (index)
            {
                case 0:
                    Id = (int)value;
                    break;
                case 1:
                    Promoter = (FieldDetailEmpire)value;
                    break;
                case 2:
                    Destination = (FieldDetail)value;
                    break;
                case 3:
                    PromotionDate = (DateTimeOffset)value;
                    break;
                case 4:
                    StartDate = (DateTimeOffset)value;
                    break;
                case 5:
                    FinishDate = (DateTimeOffset?)value;
                    break;
                case 6:
                    SoldierCapacity = (int?)value;
                    break;
            }
        }

        #endregion

        #region IIdentifiable
        WelneLio.Inventories.Identity WelneLio.Inventories.IIdentifiable.Id => (Identity)Id;
        #endregion
        #region IDependent<MasterRepository>

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Promoter != null) Promoter.SetRepository(repository);
            if (Destination != null) Destination.SetRepository(repository);
        }

        #endregion
        #region IDependent<SyncRepository>

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            // Stored for IsPromoters and forwarded to Promoter and Destination when they exist.
            _inventories = repository;
            if (Promoter != null) Promoter.SetRepository(repository);
            if (Destination != null) Destination.SetRepository(repository);
        }

        #endregion
    }
}
