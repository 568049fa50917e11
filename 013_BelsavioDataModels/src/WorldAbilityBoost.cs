/*
 * Adapts a WorldAbility to IBoost with no job and a Boost consumable type, reading remaining time
 * and progress from the wrapped ability on each access.
 */
using System;

namespace Belsavio.DataModels
{
	internal class WorldAbilityBoost : IBoost
	{
		private WorldAbility _ability;

		public ParameterCode BoostParameter { get; }

		public JobBoost Job => null;

		public float RemainderProgress => 1 - _ability.Progress;

		public TimeSpan RemainderTime => _ability.RemainderTime;

		public ConsumableType ConsumableType => ConsumableType.Boost;

		public WorldAbilityBoost(WorldAbility ability, ParameterCode boostParameter)
		{
			this._ability = ability;
			this.BoostParameter = boostParameter;
		}
	}
}
