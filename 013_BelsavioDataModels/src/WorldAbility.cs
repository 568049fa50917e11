/*
 * Models the world-wide ability currently in force, such as a no-war period, with its master id,
 * start and end times and related alliance rankings. Its timing members read the server clock from
 * the injected SyncRepository, and the no-war test reads the abilities of the WorldAbilityMaster
 * looked up in the injected MasterRepository, so both must be injected before use. Index-based
 * accessors and the static registration handle serialization, while WorldAbilityBoost and
 * WorldAbilityExtensions build on IsNoWar, Progress and RemainderTime.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System;
using System.Linq;
using GeneratedCommon;

namespace Belsavio.DataModels
{
    public class WorldAbility : IExpiration, IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        protected SyncRepository _inventories = null;
        protected MasterRepository _masters = null;

        public TimeSpan RemainderTime
        {
            get
            {
                // Clamped at zero: with EndDate 12:00 and server time 12:05 the difference is
                // minus five minutes, and zero is returned.
                var remainderTime = EndDate - _inventories.Time.CurrentServerTime;
                return remainderTime.Ticks > 0 ? remainderTime : TimeSpan.Zero;
            }
        }

		/// <summary>
		/// バフ表示などで該当するパラメータコードを返す。存在しなければ null.
		/// </summary>
		public ParameterCode? DisplayBoostParameterCode
		{
			// IsNoWar holds when any master ability is a Boost with parameter type None and
			// special boost NoWar or Barrier; both cases map to the Barrier code here, and any
			// other world ability gives null, which ToBoost treats as no boost.
			get =>
				IsNoWar
					? (ParameterCode?)ParameterCode.Barrier
					: null;
		}

		/// <summary>
		/// ノーウォーなら true
		/// </summary>
		public bool IsNoWar
			=> WorldAbilityMaster.Abilities.Any(a => a.Index.Type == AbilityType.Boost &&
				a.Index.ParameterCode.Type == ParameterType.None && (
				a.Index.ParameterCode.SpecialBoostType == SpecialBoostType.NoWar ||
				a.Index.ParameterCode.SpecialBoostType == SpecialBoostType.Barrier));

		/// <summary>
		/// Passes the current server time with StartDate and EndDate to MyMath.Normalize;
		/// WorldAbilityBoost reports one minus this value as remaining progress.
		/// </summary>
		public float Progress => MyMath.Normalize(_inventories.Time.CurrentServerTime, StartDate, EndDate);

        /// <summary>
        /// Expiry is reported one second after EndDate.
        /// </summary>
        DateTimeOffset IExpiration.ExpiredDate => EndDate.AddSeconds(1);

        #region ForPropertyBinding

        public int MasterId { get; set; }
        public DateTimeOffset StartDate { get; set; }
        public DateTimeOffset EndDate { get; set; }
        public RankingEventAllianceRank[] RelatedRankings { get; set; }

        #endregion ForPropertyBinding

        public WorldAbility() { }

        public WorldAbility(int masterId, DateTimeOffset startDate, DateTimeOffset endDate, RankingEventAllianceRank[] relatedRankings)
        {
            this.MasterId = masterId;
            this.StartDate = startDate;
            this.EndDate = endDate;
            this.RelatedRankings = relatedRankings;
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return this.MasterId;
                case 1:
                    return this.StartDate;
                case 2:
                    return this.EndDate;
                case 3:
                    return this.RelatedRankings;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Only MasterId has a numeric form, matching the single field flagged true in the
        /// registration.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return this.MasterId;
            }
            return default(Number);
        }

        /// <summary>
        /// StartDate and EndDate are non-nullable, so setting either to null throws while unboxing.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    this.MasterId = (int)value;
                    break;
                case 1:
                    this.StartDate = (DateTimeOffset)value;
                    break;
                case 2:
                    this.EndDate = (DateTimeOffset)value;
                    break;
                case 3:
                    this.RelatedRankings = (RankingEventAllianceRank[])value;
                    break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    this.MasterId = (int)value;
                    break;
            }
        }

        static WorldAbility()
        {
            TypeRepository.Register(typeof(WorldAbility), new ComplexTypeInfo(typeof(WorldAbility), new RecordFieldInfo[] {
                new RecordFieldInfo(typeof(int), "master_id", 0, true),
                new RecordFieldInfo(typeof(DateTimeOffset), "start_date", 1, false),
                new RecordFieldInfo(typeof(DateTimeOffset), "end_date", 2, false),
                new RecordFieldInfo(typeof(RankingEventAllianceRank[]), "related_rankings", 3, false) }, 2095826937, () => new WorldAbility()));
        }

        private MasterRepository MasterRepository => _masters;

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository) => this._inventories = repository;

        /// <summary>
        /// Only stores the repository; WorldAbilityMaster, and through it IsNoWar and
        /// DisplayBoostParameterCode, need it set first.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) => this._masters = repository;

        /// <summary>
        /// Looked up again on each access.
        /// </summary>
        public WorldAbilityMaster WorldAbilityMaster => this.MasterRepository.GetWorldAbility(MasterId);
    }
}
