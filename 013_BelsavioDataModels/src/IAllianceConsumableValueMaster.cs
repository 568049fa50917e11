/*
 * Read-only effect duration in seconds and a nullable effect value.
 */
namespace Belsavio.DataModels {
	public interface IAllianceConsumableValueMaster {
		int EffectSeconds { get; }
		float? Effect { get; }
	}
}
