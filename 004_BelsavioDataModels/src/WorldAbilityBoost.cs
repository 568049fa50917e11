/*
 * Presents a world ability as a boost with no job, a remaining progress of 1 minus the ability's
 * progress (0.25 gives 0.75), and the ability's remaining time.
 */
using System;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	/// <summary>
	/// 期間限定増幅スキル
	/// </summary>
	class WorldAbilityBoost : IBoost
	{
		private WorldAbility _ability;
		
		public ParameterCode BoostParameter { get; }
		public JobBoost Job => null;
		public float RemainderProgress => 1f - _ability.Progress;
		public TimeSpan RemainderTime => _ability.RemainderTime;
		
		public WorldAbilityBoost(WorldAbility ability, ParameterCode boostParameter)
		{
			_ability = ability;
			BoostParameter = boostParameter;
		}
	}
}
