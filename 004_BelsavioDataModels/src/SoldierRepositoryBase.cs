/*
 * Provides a view over one category of soldiers held in a SyncRepository. Subclasses supply Filter
 * to pick soldier masters, plus the parameter codes that select their creation, healing and
 * capacity boosts. Each inventory property builds a fresh filtered inventory from the parent on
 * every access. The wounded, healing and creating queries combine these with the parent's job
 * list. Boost values come from the city's active abilities, price questions go to the parent's job
 * repository, and the parent is fixed at construction.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using GeneratedCommon;
using WelneLio.Inventories;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels {
	public abstract class SoldierRepositoryBase {
		protected readonly SyncRepository _parent;
		/// <summary>
		/// Applied to soldier masters, inventories and job soldiers alike, so it decides membership
		/// in every query here.
		/// </summary>
		protected abstract bool Filter(SoldierMaster master);
		protected abstract ParameterCode SoldierCreationCost { get; }
		protected abstract ParameterCode SoldierCreationSpeed { get; }
		protected abstract ParameterCode SoldierHealingSpeed { get; }
		protected abstract ParameterCode SoldierCapacity { get; }
		protected abstract ParameterCode SoldierCreationCapacity { get; }
		protected abstract ParameterCode SoldierHealingCapacity { get; }
		internal RequiredRepository RequiredRepository { get { return _parent.RequiredRepository; } }
		internal MasterRepository MasterRepository { get { return _parent.Masters; } }
		internal SoldierRepositoryBase(SyncRepository parent) { _parent = parent; }
		/// <summary>
		/// 都市の技能を取得します。
		/// </summary>
		public CityAbility CityAbility { get { return _parent.CityAbility; } }
		/// <summary>
		/// 兵士マスターを取得します。
		/// </summary>
		public IEnumerable<SoldierMaster> SoldierMasters { get { return _parent.Masters.Soldiers.Where(Filter).Order( ); } }
		/// <summary>
		/// リソースコレクションを取得します。
		/// </summary>
		public INotifyItemChangedInventory<Soldier> Soldiers { get { return _parent.Soldiers.Where(x => x != null && Filter(x.SoldierMaster)); } }
		/// <summary>
		/// 負傷兵リソースコレクションを取得します。
		/// </summary>
		/// <param name="target">負傷兵集計対象。<see cref="WoundedSoldiersAggregationTarget.Any"/>は指定不可。</param>
		/// <returns>対象のあるリソースコレクション。</returns>
		public INotifyItemChangedInventory<Soldier> GetWoundedSoldierInventory(WoundedSoldiersAggregationTarget target) {
			// Any is rejected here because it spans two inventories. Callers needing both go
			// through GetWoundedSoldiers or HasWoundedSoldier, which combine them.
			switch (target) {
				case WoundedSoldiersAggregationTarget.Normal: return WoundedSoldiers;
				case WoundedSoldiersAggregationTarget.LightMode: return LightModeWoundedSoldiers;
				case WoundedSoldiersAggregationTarget.Any: default: throw new ArgumentException(string.Format("{0} is not supported.", target));
			}
		}
		/// <summary>
		/// Null entries are dropped before the filter, so Filter never receives a missing soldier.
		/// </summary>
		private INotifyItemChangedInventory<Soldier> WoundedSoldiers { get { return _parent.WoundedSoldiers.Where(x => x != null && Filter(x.SoldierMaster)); } }
		private INotifyItemChangedInventory<Soldier> LightModeWoundedSoldiers { get { return _parent.LightModeWoundedSoldiers.Where(x => x != null && Filter(x.SoldierMaster)); } }
		protected IEnumerable<Soldier> GetHealingSoldiers(WoundedSoldiersAggregationTarget target) {
			// A job is kept or dropped by its first soldier's master, so each healing job must
			// hold at least one soldier or First throws. Any keeps every healing job regardless of
			// its target.
			return _parent.JobRepository.Jobs.Items.OfType<JobHealing>( // 治療ジョブのみ
				).Where(x => Filter(x.Soldiers.First( ).SoldierMaster)).Where(
				x => target == WoundedSoldiersAggregationTarget.Any || x.WoundedSoldiersAggregationTarget == target // 同一の負傷兵集計対象のみ
				).SelectMany(
				x => x.Soldiers // ジョブの兵士コレクションを取得 
			);
		}
		protected IEnumerable<Soldier> GetCreatingSoldiers() {
			// Each creation job contributes its single soldier entry.
			return _parent.JobRepository.Jobs.Items.OfType<JobSoldierCreation>( // 兵士作成ジョブのみ。
				).Where(x => Filter(x.Soldier.SoldierMaster)).Select(x=>x.Soldier);
		}
		/// <summary>
		/// 兵士作成にかかるコスト削減数を取得します。
		/// </summary>
		/// <returns>兵士作成にかかるコスト削減数の値。</returns>
		public int CreationCostCut( ) { return this.CityAbility.GetActiveBoostedGain(SoldierCreationCost); }
		/// <summary>
		/// 兵士作成速度の綱力補正値の割合を取得します。
		/// </summary>
		public int CreationSpeedGain( ) { return this.CityAbility.GetActiveBoostedGain(SoldierCreationSpeed); }
		public int HealingSpeedGain( ) { return this.CityAbility.GetActiveBoostedGain(SoldierHealingSpeed); }
		/// <summary>
		/// Capacity and CreationCapacityGainedValue return boosted values, while the speed and cost
		/// members above return gains; all come from active city abilities.
		/// </summary>
		public int Capacity() { return this.CityAbility.GetActiveBoostedGainedValue(SoldierCapacity); }
		public int CreationCapacityGainedValue() { return this.CityAbility.GetActiveBoostedGainedValue(SoldierCreationCapacity); }
		public int HealingCapacityGainedValue(WoundedSoldiersAggregationTarget target) {
			// The target is cast to AbilityOptionalCode, so their numeric values must line up to
			// select the healing-capacity ability for that wounded inventory.
			var ability = SoldierHealingCapacity.Ability(AbilityType.Value, (AbilityOptionalCode)target);
			return this.CityAbility.GetActiveBoostedGainedValue(ability, true);
		}
		/// <summary>
		/// Virtual default of zero.
		/// </summary>
		public virtual int CostCut() { return 0; }
		/// <summary>
		/// Builds a Soldier outside any inventory and binds it with With to the parent's masters
		/// and to the parent.
		/// </summary>
		public Soldier CreateDummySoldier(int masterId, long quantity) { var item = new Soldier(masterId, quantity); item.With(_parent.Masters); item.With(_parent); return item; }
		/// <summary>
		/// Calls GetTotalSoldiers with its default, so wounded, healing and in-creation soldiers
		/// add no power.
		/// </summary>
		public long GetEnabledSoldierPower() { return this.GetTotalSoldiers().Sum(x => x.GetPower()); }
		public abstract IEnumerable<Soldier> GetTotalSoldiers(bool includeCreationOrWoundedOrHealing = false);
		/// <summary>
		/// 負傷兵あるいは治療中の兵士の情報を集計します。
		/// </summary>
		/// <param name="includeHealing">治療中の兵士を含む場合は<see langword="true"/>、そうでない場合は<see langword="false"/>。</param>
		/// <param name="target">負傷兵または治療中の兵士の対象。</param>
		/// <returns>負傷兵または治療中の兵士の集計を表すコレクション。</returns>
		public IEnumerable<Soldier> GetWoundedSoldiers(bool includeHealing, WoundedSoldiersAggregationTarget target) { 
			// For Any, both wounded inventories are joined. A specific target reads one inventory,
			// and the same target limits the healing jobs added below.
			var wounded = target == WoundedSoldiersAggregationTarget.Any ? WoundedSoldiers.Items.Concat(LightModeWoundedSoldiers.Items) : GetWoundedSoldierInventory(target).Items;
			return includeHealing ? wounded.Concat(GetHealingSoldiers(target)) : wounded;
		}
		/// <summary>
		/// 負傷兵が存在するか調べます。
		/// </summary>
		/// <returns>兵士が存在するなら<see langword="true"/>、なければ<see langword="false"/>。</returns>
		public bool HasWoundedSoldier(WoundedSoldiersAggregationTarget target) {
			switch (target) {
				// Entries with quantity 0 do not count: a wounded inventory whose only entry has
				// quantity 0 reports false.
				case WoundedSoldiersAggregationTarget.Any: return WoundedSoldiers.Items.Any(HasSoldier) || LightModeWoundedSoldiers.Items.Any(HasSoldier);
				case WoundedSoldiersAggregationTarget.Normal: return WoundedSoldiers.Items.Any(HasSoldier);
				case WoundedSoldiersAggregationTarget.LightMode: return LightModeWoundedSoldiers.Items.Any(HasSoldier);
				// Unlike GetWoundedSoldierInventory, this accepts Any; only undefined values
				// throw.
				default: throw new ArgumentException(string.Format("{0} is not supported.", target));
			}
		}
		private static bool HasSoldier(Soldier soldier) { return soldier.Quantity > 0; }
		/// <summary>
		/// 生成可能な兵士の情報の列挙を返します。
		/// </summary>
		/// <returns>生成可能な兵士の情報を含んだリストまたは空のリスト。</returns>
		public IEnumerable<SoldierCreation> GetSoldierCreations( ) { return this.SoldierMasters.Select(x => new SoldierCreation(this, x)); }
		/// <summary>
		/// 指定されたジョブの軍師即時出仕価格を表す整数値を取得します。
		/// </summary>
		/// <param name="requiredSeconds">残り時間（秒）</param>
		/// <param name="jobType">ジョブの種別。</param>
		/// <returns>即時出仕価格を表す値。</returns>
		public long GetInstantlyPrice(int requiredSeconds, JobType jobType) { return _parent.JobRepository.GetInstantlyPrice(requiredSeconds, jobType); }
		/// <summary>
		/// 即時出仕価格が足りるかどうかを判定します。
		/// </summary>
		/// <param name="requiredSeconds">所要時間（秒）</param>
		/// <param name="jobType">JobTypeの値。</param>
		/// <returns>足りるなら<see langword="true"/>、それ以外なら<see langword="false"/>。</returns>
		public bool InstantlyPriceSufficiency(int requiredSeconds, JobType jobType) {
			// Both price members forward to the parent's job repository without applying the
			// soldier filter.
			return _parent.JobRepository.InstantlyPriceSufficiency(requiredSeconds, jobType);
		}

		/// <summary>
		/// 部隊の移動に要する時間を返します。
		/// </summary>
		/// <param name="origin">移動元の座標値。</param>
		/// <param name="destination">移動先の座標値。</param>
		/// <param name="averageSpeed">平均移動速度（km/時間）</param>
		/// <param name="type">作戦種別。</param>
		/// <returns>移動に要する時間を表す<see cref="System.TimeSpan"/>構造体。</returns>
		public virtual TimeSpan GetRequiredTime(PositionIndex origin, PositionIndex destination, double averageSpeed, MarchType type) { return TimeSpan.Zero; }
	}
}
