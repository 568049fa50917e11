/*
 * Represents an alliance gift the player holds: its master id, claim deadline, claim date and
 * rewards. Expiry and remaining time come from the server clock of the injected SyncRepository,
 * while the name and image come from the AllianceGiftMaster looked up in the injected
 * MasterRepository, so both repositories must be set before those members are read. Serialization
 * goes through index-based accessors matching the layout registered in the static constructor, and
 * the master repository is passed on to the rewards.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
	/// <summary>
	/// プレイヤーが持っている同盟ギフト情報
	/// </summary>
	public class AllianceGift : IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        /// <summary>
        /// Time, RemainderTime and IsExpired read this: with EndDate 10:00 and server time 09:30,
        /// RemainderTime is 30 minutes and the gift is not expired; a null EndDate gives zero, so
        /// an unclaimed gift without a deadline counts as expired.
        /// </summary>
        protected SyncRepository _inventories = null;
        protected MasterRepository _masters = null;

		/// <summary>
		/// 現在時刻(SyncRepository.Time.CurrentServerTime)。
		/// </summary>
		private SyncTime Time => _inventories.Time;

        /// <summary>
        /// AllianceGiftが有効期限を経過しているか (AcquiredDate = null and RemainderTime&lt;=Zero)
        /// </summary>
        public bool IsExpired => !AcquiredDate.HasValue && RemainderTime <= TimeSpan.Zero;

        /// <summary>
        /// RemainderTime (有効期限 - 現在時刻)
        /// </summary>
        public TimeSpan RemainderTime => EndDate.HasValue ? EndDate.Value - Time.CurrentServerTime : TimeSpan.Zero;


        /// <summary>
        /// 獲得した際の報酬で、１つめに受取可能な報酬
        /// </summary>
        public RewardPlan MainReward => Rewards.First();

        /// <summary>
        /// 獲得した際の報酬で、２つめ以降に受取可能な報酬
        /// </summary>
        public IEnumerable<RewardPlan> SubRewards => Rewards.Skip(1);

        /// <summary>
        /// AllianceGiftMaster.Name
        /// </summary>
        public string Name => AllianceGiftMaster.Name;

        /// <summary>
        /// AllianceGiftMaster.ImageId
        /// </summary>
        public int ImageId => AllianceGiftMaster.ImageId;

        #region ForPropertyBinding

        /// <summary>
        /// ID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 同盟ギフト種別ID
        /// </summary>
        public int MasterId { get; set; }

        /// <summary>
        /// 受取り期限 (nullBinding)
        /// </summary>
        public DateTimeOffset? EndDate { get; set; }

        /// <summary>
        /// 受取日 (null大丈夫)
        /// </summary>
        public DateTimeOffset? AcquiredDate { get; set; }

        /// <summary>
        /// 獲得した際の報酬
        /// </summary>
		public RewardPlan[] Rewards { get; set; }

		#endregion ForPropertyBinding

		public AllianceGift() { }

        /// <summary>
        /// Rewards is stored as given; MainReward calls First on it, which throws if the array is
        /// empty or null.
        /// </summary>
        public AllianceGift(int id, int masterId, DateTimeOffset? endDate, DateTimeOffset? acquiredDate, RewardPlan[] rewards)
        {
            this.Id = id;
            this.MasterId = masterId;
            this.EndDate = endDate;
            this.AcquiredDate = acquiredDate;
            this.Rewards = rewards;
        }

        static AllianceGift()
        {
            // The fields flagged true, id and master_id, are the ones GetNumber and SetNumber
            // handle; the dates and rewards go only through Get and Set.
            TypeRepository.Register(typeof(AllianceGift), new ComplexTypeInfo(typeof(AllianceGift), new RecordFieldInfo[] { new RecordFieldInfo(typeof(int), "id", 0, true), new RecordFieldInfo(typeof(int), "master_id", 1, true), new RecordFieldInfo(typeof(DateTimeOffset?), "end_date", 2, false), new RecordFieldInfo(typeof(DateTimeOffset?), "acquired_date", 3, false), new RecordFieldInfo(typeof(RewardPlan[]), "rewards", 4, false) }, 1275375402, () => new AllianceGift()));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return this.Id;
                case 1:
                    return this.MasterId;
                case 2:
                    return this.EndDate;
                case 3:
                    return this.AcquiredDate;
                case 4:
                    return this.Rewards;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Indexes 2 to 4 have no numeric form and return default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return this.Id;
                case 1:
                    return this.MasterId;
            }
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            // Null is accepted for indexes 2 to 4, which are nullable or reference types, but
            // throws for indexes 0 and 1, whose int casts cannot unbox null.
            switch (index)
            {
                case 0:
                    this.Id = (int)value;
                    break;
                case 1:
                    this.MasterId = (int)value;
                    break;
                case 2:
                    this.EndDate = (DateTimeOffset?)value;
                    break;
                case 3:
                    this.AcquiredDate = (DateTimeOffset?)value;
                    break;
                case 4:
                    this.Rewards = (RewardPlan[])value;
                    break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    this.Id = (int)value;
                    break;
                case 1:
                    this.MasterId = (int)value;
                    break;
            }
        }

        /// <summary>
        /// Exposes the integer Id as an Identity for code that handles gifts through IIdentifiable.
        /// </summary>
        Identity IIdentifiable.Id => this.Id.ToIdentity();

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository) => _inventories = repository;

        private MasterRepository MasterRepository => _masters;

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // Skipped when Rewards is null, so a gift without rewards still accepts injection.
            if (this.Rewards != null) this.Rewards.SetRepository(repository);
        }

        /// <summary>
        /// Looked up on every access rather than cached; with no repository injected this throws a
        /// NullReferenceException, and so do Name and ImageId.
        /// </summary>
        public AllianceGiftMaster AllianceGiftMaster => this.MasterRepository.GetAllianceGift(MasterId);


	}
}
