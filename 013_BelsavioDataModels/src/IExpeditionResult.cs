/*
 * Expedition outcome: destination master, ability array and city ability, all read-only.
 */
namespace Belsavio.DataModels {
	public interface IExpeditionResult {
		ExpeditionDestinationMaster ExpeditionDestinationMaster { get; }
		ExpeditionAbility[] Abilities { get; }
		CityAbility CityAbility { get; }
	}
}
