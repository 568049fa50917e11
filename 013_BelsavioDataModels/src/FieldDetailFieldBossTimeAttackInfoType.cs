/*
 * Time attack info scope: Alliance 1 or Player 2.
 */
namespace Belsavio.DataModels {
	public enum FieldDetailFieldBossTimeAttackInfoType {
		Alliance = 1,
		Player
	}
}
