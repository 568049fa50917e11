/*
 * Sparse detail kinds: Empire 1, Resource 2, FieldBoss 7, then CrystalCastle 9 counting up to
 * Promotion 17.
 */
namespace Belsavio.DataModels {
	public enum FieldDetailType {
		Empire = 1,
		Resource,
		FieldBoss = 7,
		CrystalCastle = 9,
		Obstacle,
		WarTrace,
		DriftingFieldBossTrace,
		NpcEmpire,
		ObstacleType01,
		ObstacleType02,
		MonsterCastle,
		Promotion,
	}
}
