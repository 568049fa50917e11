/*
 * Time-limited world ability with start and end dates, a master id and rankings to show. Its
 * abilities come from the master repository and the current server time from the sync repository,
 * so both must be injected before reading RemainderTime, Progress, IsNoWar or
 * DisplayBoostParameterCode. IsNoWar decides the display code, and the expiry reported through
 * IExpiration lies one second past EndDate.
 */
using System;
using System.Linq;
using WelneLio.Inventories;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class WorldAbility
		: IExpiration
		, IRecordAccessor
		, IDependent<MasterRepository>
		, IDependent<SyncRepository>
	{
		protected MasterRepository _masters;
		protected SyncRepository _inventories;
		
		/// <summary>
		/// 有効期限切れまでの残り時間
		/// </summary>
		public TimeSpan RemainderTime
		{
			get
			{
				// Negative remainders after EndDate are clamped to zero: ten seconds before the
				// end gives ten seconds, any time after gives TimeSpan.Zero.
				var remainder = EndDate - _inventories.Time.CurrentServerTime;
				return remainder.Ticks > 0 ? remainder : TimeSpan.Zero;
			}
		}

		/// <summary>
		/// 増幅効果を表示する
		/// 戦争診療なら無条件で「バリア」点滅を返す
		/// </summary>
		public ParameterCode? DisplayBoostParameterCode
			=> IsNoWar ? ParameterCode.Barrier : (ParameterCode?) null;
		
		/// <summary>
		/// 戦争診療がどうか
		/// </summary>
		public bool IsNoWar
		{
			get
			{
				// True when any ability is an optional-parameter boost whose special boost type is
				// NoWar or Barrier; an empty ability list gives false.
				return WorldAbilityMaster.Abilities.Any(a => 
					a.Index.Type == AbilityType.Boost
					&& a.Index.ParameterCode.Type == ParameterType.Optional
					&& (a.Index.ParameterCode.SpecialBoostType == SpecialBoostType.NoWar || a.Index.ParameterCode.SpecialBoostType == SpecialBoostType.Barrier)
				);
			}
		}

		/// <summary>
		/// 進行度(0f～1f)
		/// </summary>
		public float Progress
			=> MyMath.Normalize(_inventories.Time.CurrentServerTime, StartDate, EndDate);

		DateTimeOffset IExpiration.ExpiredDate => EndDate.AddSeconds(1);
		
		/// <summary>
		/// マスタ索引ID
		/// </summary>
		public int MasterId { get; set; }
		
		/// <summary>
		/// 有効開始日時
		/// </summary>
		public DateTimeOffset StartDate { get; set; }
		
		/// <summary>
		/// 有効終了日時
		/// </summary>
		public DateTimeOffset EndDate { get; set; }

		/// <summary>
		/// 表示すべきランキング
		/// </summary>
		public RankingEventAllianceRank[] RelatedRankings { get; set; }

public WorldAbility()
		{
		}
		/// <summary>
		/// Each related ranking is deep-cloned into a new array; a null sequence leaves
		/// RelatedRankings null.
		/// </summary>
		public WorldAbility(int masterId, DateTimeOffset startDate, DateTimeOffset endDate, System.Collections.Generic.IEnumerable<RankingEventAllianceRank> relatedRankings)
		{
			MasterId = masterId;
			StartDate = startDate;
			EndDate = endDate;
			if (relatedRankings != null)
				RelatedRankings = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(relatedRankings, (a) => a.DeepClone()));
		}
		public WorldAbility(WorldAbility x) : this(x.MasterId, x.StartDate, x.EndDate, x.RelatedRankings)
		{
		}

		static WorldAbility()
		{
			// Indexes registered here must match the Get and Set cases.
			TypeRepository.Register(typeof(WorldAbility), new ComplexTypeInfo(typeof(WorldAbility), new []{new RecordFieldInfo(typeof (int), "master_id", 0), new RecordFieldInfo(typeof (DateTimeOffset), "start_date", 1), new RecordFieldInfo(typeof (DateTimeOffset), "end_date", 2), new RecordFieldInfo(typeof (RankingEventAllianceRank[]), "related_rankings", 3)}, -1820658211, New));
		}
		private static WorldAbility New() => new WorldAbility();

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return MasterId;
				case 1: return StartDate;
				case 2: return EndDate;
				case 3: return RelatedRankings;
			}

			// Unknown indexes return null.
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: MasterId = (int)value; break;
				case 1: StartDate = (DateTimeOffset)value; break;
				case 2: EndDate = (DateTimeOffset)value; break;
				case 3: RelatedRankings = (RankingEventAllianceRank[])value; break;
			}
		}

		/// <summary>
		/// The master repository backs WorldAbilityMaster, which IsNoWar reads.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository) => _masters = repository;

		/// <summary>
		/// 期間によるランキング報酬など各種マスタ
		/// </summary>
		public WorldAbilityMaster WorldAbilityMaster
			=> _masters.GetWorldAbility(MasterId);

		/// <summary>
		/// The sync repository supplies the server time for RemainderTime and Progress.
		/// </summary>
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository) => _inventories = repository;
	}
}
