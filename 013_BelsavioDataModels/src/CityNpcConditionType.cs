/*
 * Condition kinds numbered from 1: Stronghold 1, NpcMessage 2, WorldAbility 3, ValiantTemplate 4.
 */
namespace Belsavio.DataModels {
	public enum CityNpcConditionType {
		Stronghold = 1,
		NpcMessage,
		WorldAbility,
		ValiantTemplate,
	}
}
