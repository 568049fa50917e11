/*
 * Holds one alliance gift record: its id, master-data id, expiry and receipt dates and a reward
 * list, plus derived values for display and expiry. A static constructor registers the five record
 * fields with TypeRepository under indexes 0–4, and the explicit IRecordAccessor Get and Set read
 * and write properties by those same indexes. Derived properties depend on injected repositories.
 * Name and ImageId look up the master entry through MasterRepository, and RemainderTime reads
 * server time through SyncRepository, so both SetRepository calls must run before those members
 * are read.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using GeneratedCommon;
using GeneratedCommon.Api;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using System.Collections;
using System.Collections.Generic;

namespace Belsavio.DataModels
{
    /// <summary>
    /// 同盟ギフト
    /// </summary>
    public class AllianceGift : IRecordAccessor, IIdentifiable, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        protected MasterRepository _masters;
        protected SyncRepository _inventories;
        /// <summary>
        /// サーバ同期情報
        /// </summary>
        private SyncTime Time => _inventories.Time;

        /// <summary>
        /// 期限切れか
        /// </summary>
        public bool IsExpired => !AcquiredDate.HasValue && RemainderTime <= TimeSpan.Zero;

        /// <summary>
        /// 残り時間
        /// </summary>
        public TimeSpan RemainderTime => EndDate.HasValue ? EndDate.Value - this.Time.CurrentServerTime : TimeSpan.Zero;

        /// <summary>
        /// メイン報酬
        /// </summary>
        public RewardPlan MainReward => this.Rewards.First();

        /// <summary>
        /// サブ報酬
        /// </summary>
        public IEnumerable<RewardPlan> SubRewards => this.Rewards.Skip(1);

        /// <summary>
        /// 名前
        /// </summary>
        public string Name => this.AllianceGiftMaster.Name;
        /// <summary>
        /// 画像Id
        /// </summary>
        public int ImageId => this.AllianceGiftMaster.ImageId;

        /// <summary>
        /// 個体Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// マスターデータID
        /// </summary>
        public int MasterId { get; set; }

        /// <summary>
        /// 有効期限
        /// </summary>
        public DateTimeOffset? EndDate { get; set; }

        /// <summary>
        /// 受け取り日
        /// </summary>
        public DateTimeOffset? AcquiredDate { get; set; }

        /// <summary>
        /// 報酬
        /// </summary>
        public RewardPlan[] Rewards { get; set; }


        public AllianceGift() { }

        /// <summary>
        /// Rewards stays null when rewards is null; otherwise each reward is passed through
        /// DeepClone into a new array.
        /// </summary>
        public AllianceGift(int id, int masterId, DateTimeOffset? endDate, DateTimeOffset? acquiredDate, IEnumerable<RewardPlan> rewards)
        {
            Id = id;
            MasterId = masterId;
            EndDate = endDate;
            AcquiredDate = acquiredDate;
            if (rewards != null) Rewards = rewards.Select(a => a.DeepClone()).ToArray();
        }
        /// <summary>
        /// Builds from another instance's values through the main constructor, so its rewards go
        /// through DeepClone as well.
        /// </summary>
        public AllianceGift(AllianceGift x) :
            this(x.Id, x.MasterId, x.EndDate, x.AcquiredDate, x.Rewards)
        { }

        /// <summary>
        /// Field names and indexes here must stay in step with the Get and Set switches below. The
        /// New factory gives the registry a way to create empty instances.
        /// </summary>
        static AllianceGift()
        {
            TypeRepository.Register(typeof(AllianceGift), new ComplexTypeInfo(typeof(AllianceGift), new[]{new RecordFieldInfo(typeof(int),	"id", 0)	, new RecordFieldInfo(typeof(int),	"master_id", 1)	, new RecordFieldInfo(typeof(DateTimeOffset?),	"end_date", 2)	, new RecordFieldInfo(typeof(DateTimeOffset?),	"acquired_date", 3)	, new RecordFieldInfo(typeof(RewardPlan[]),	"rewards", 4)	}
, 362134774, New, null));
        }
        private static AllianceGift New()
        {
            return new AllianceGift();
        }

        #region IRecordAccessor

        object IRecordAccessor.Get(int index)
        {
            // Indexes outside 0–4 fall through and return null.
            switch (index)
            {
                case 0:
                    return Id;
                case 1:
                    return MasterId;
                case 2:
                    return EndDate;
                case 3:
                    return AcquiredDate;
                case 4:
                    return Rewards;
            }
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            // Unknown indexes are ignored. A null value for index 0 or 1 throws when unboxed to
            // int, and a value of the wrong type throws InvalidCastException.
            switch (index)
            {
                case 0:
                    Id = (int)value;
                    break;
                case 1:
                    MasterId = (int)value;
                    break;
                case 2:
                    EndDate = (DateTimeOffset?)value;
                    break;
                case 3:
                    AcquiredDate = (DateTimeOffset?)value;
                    break;
                case 4:
                    Rewards = (RewardPlan[])value;
                    break;
            }
        }

        #endregion

        #region IDependent<MasterRepository>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // Rewards are given the master repository too, so their own master lookups work; a
            // null array is skipped.
            if (Rewards != null) Rewards.SetRepository(repository);
        }
        /// <summary>
        /// マスターテーブル
        /// </summary>
        public AllianceGiftMaster AllianceGiftMaster => _masters.GetAllianceGift(MasterId);

        #endregion
        #region IDependent<SyncRepository>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
        }

        #endregion

        #region IIdentifiable
        /// <summary>
        /// Converts the int Id with the explicit cast to Identity for the inventory interface.
        /// </summary>
        WelneLio.Inventories.Identity WelneLio.Inventories.IIdentifiable.Id => (Identity)Id;
        #endregion

    }
}
