/*
 * Read-only boost state: remaining time and progress, parameter, job and consumable kind.
 */
namespace Belsavio.DataModels {
	using System;

	public interface IBoost {
		TimeSpan RemainderTime { get; }
		float RemainderProgress { get; }
		ParameterCode BoostParameter { get; }
		JobBoost Job { get; }
		ConsumableType ConsumableType { get; }
	}
}
