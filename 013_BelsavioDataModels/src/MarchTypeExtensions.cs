/*
 * Maps march types to related categories: a battle type for the two rally march types, and a flag
 * for the march types that call for a filling-in job.
 */
namespace Belsavio.DataModels
{
	public static class MarchTypeExtensions
	{
		/// <summary>指定された行軍タイプに対応する戦闘タイプを取得します。</summary>
		/// <param name="marchType">行軍種類</param>
		/// <returns>対応する戦闘タイプ。対応するものがない場合は null。</returns>
		public static BattleType? ToBattleType(this MarchType marchType)
		{
			switch (marchType)
			{
				case MarchType.RallyMarshal: return BattleType.RallyMarshal;
				case MarchType.RallyAttack: return BattleType.RallyAttack;
			}
			return null;
		}
		/// <summary>指定された行軍タイプが審議移動をともなう行軍であるかを取得します。</summary>
		/// <param name="type">行軍種類</param>
		/// <returns>指定された行軍タイプが審議移動をともなう行軍であるかを示す値。</returns>
		public static bool ShouldCreateFillingInJob(this MarchType type)
		{
			switch (type)
			{
				// Only these three types return true; every other type, including RallyMarshal,
				// gives false.
				case MarchType.Go:
				case MarchType.GoFieldBoss:
				case MarchType.RallyAttack:
					return true;

				default:
					return false;
			}
		} 
	}
}
