/*
 * Holds the master record for one grade: the resources, consumables, seconds and points it
 * requires, and the abilities and rewards it grants. The static constructor registers the six
 * fields by name and index, and the explicit accessors read and write them by those same indexes.
 * Only the two nullable int fields are also exposed as numbers. SetRepository stores the master
 * repository and passes it on to the nested arrays, and GetAbilities relies on that stored
 * repository to build its displays.
 */
using WelneLio;
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	/// <summary>
	/// グレードごとのマスターデータ
	/// </summary>
	public class AbilityGradeMaster : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
	{
		/// <summary>
		/// Assigned in SetRepository; GetAbilities passes it to AbilityDisplay.Create.
		/// </summary>
		protected MasterRepository _masters;

		/// <summary>
		/// グレード情報に定義された特性一覧を取得する
		/// </summary>
		public IEnumerable<AbilityDisplay> GetAbilities()
		{
			// Builds the displays from Abilities using the stored repository, then reorders them
			// for display.
			return AbilityDisplay.Create(Abilities, _masters).ReorderForDisplay();
		}

		/// <summary>
		/// 必要になる資源
		/// </summary>
		public ParameterIndexedValue[] RequiredResources { get; set; }

		/// <summary>
		/// 必要になる消耗品
		/// </summary>
		public RewardPlanConsumable[] RequiredConsumables { get; set; }

		/// <summary>
		/// 必要秒数
		/// </summary>
		public int? RequiredSeconds { get; set; }

		/// <summary>
		/// 必要となるポイント
		/// </summary>
		public int? Point { get; set; }

		/// <summary>
		/// このグレードで獲得できる特性一覧
		/// </summary>
		public AbilityIndexedValue[] Abilities { get; set; }

		/// <summary>
		/// 報酬
		/// </summary>
		public RewardPlan[] Rewards { get; set; }

		public AbilityGradeMaster() { }
		public AbilityGradeMaster(ParameterIndexedValue[] requiredResources, RewardPlanConsumable[] requiredConsumables, int? requiredSeconds, int? point, AbilityIndexedValue[] abilities, RewardPlan[] rewards)
		{
			RequiredResources = requiredResources;
			RequiredConsumables = requiredConsumables;
			RequiredSeconds = requiredSeconds;
			Point = point;
			Abilities = abilities;
			Rewards = rewards;
		}


		static AbilityGradeMaster()
		 {
			// Each index here must match the cases in Get, Set, GetNumber and SetNumber. The true
			// flag appears only on indexes 2 and 3, which are the only ones the number accessors
			// handle.
			TypeRepository.Register(typeof(AbilityGradeMaster), new ComplexTypeInfo(typeof(AbilityGradeMaster), new RecordFieldInfo[] {
				new RecordFieldInfo(typeof(ParameterIndexedValue[]), "required_resources", 0, false),
				new RecordFieldInfo(typeof(RewardPlanConsumable[]), "required_consumables", 1, false),
				new RecordFieldInfo(typeof(int?), "required_seconds", 2, true),
				new RecordFieldInfo(typeof(int?), "point", 3, true),
				new RecordFieldInfo(typeof(AbilityIndexedValue[]), "abilities", 4, false),
				new RecordFieldInfo(typeof(RewardPlan[]), "rewards", 5, false)
			}, typeGuid: -490390488, accessor: () => new AbilityGradeMaster(), recordAccessor: null));
		}
		/// <summary>
		/// Returns the property stored at the registered index; an unknown index yields null.
		/// </summary>
		object IRecordAccessor.Get(int index) { switch (index) {
			case 0: return this.RequiredResources;
			case 1: return this.RequiredConsumables;
			case 2: return this.RequiredSeconds;
			case 3: return this.Point;
			case 4: return this.Abilities;
			case 5: return this.Rewards;
			default: return null;/*<ここには通常来ない>*/
		} }
		/// <summary>
		/// Only indexes 2 and 3 are numeric; any other index falls through to the default Number.
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index) { switch (index) {
			case 2: return (Number)this.RequiredSeconds;
			case 3: return (Number)this.Point;
		} return default(Number); }
		/// <summary>
		/// Casts value to the property's type, so a value of the wrong type throws
		/// InvalidCastException; unknown indexes are ignored.
		/// </summary>
		void IRecordAccessor.Set(int index, object value) { switch (index) {
			case 0: this.RequiredResources = (ParameterIndexedValue[])value; break;
			case 1: this.RequiredConsumables = (RewardPlanConsumable[])value; break;
			case 2: this.RequiredSeconds = (int?)value; break;
			case 3: this.Point = (int?)value; break;
			case 4: this.Abilities = (AbilityIndexedValue[])value; break;
			case 5: this.Rewards = (RewardPlan[])value; break;
		} }
		/// <summary>
		/// Converts the Number back to int? for the two numeric fields; other indexes change
		/// nothing.
		/// </summary>
		void IRecordNumberAccessor.SetNumber(int index, Number value) { switch (index) {
			case 2: this.RequiredSeconds = (int?)value; break;
			case 3: this.Point = (int?)value; break;
		} }
		MasterRepository MasterRepository => _masters;
		/// <summary>
		/// The repository is forwarded only to the consumables, abilities and rewards, and only
		/// when each array is non-null; RequiredResources is not given it.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (RequiredConsumables != null) RequiredConsumables.SetRepository(repository);
			if (Abilities != null) Abilities.SetRepository(repository);
			if (Rewards != null) Rewards.SetRepository(repository);
		}
	}
}
