/*
 * Adds two checks on field-boss arrival results: whether a boss master can be obtained, and
 * whether the result counts as having dealt damage.
 */
using System.Linq;

namespace Belsavio.DataModels
{
	/// <summary>
	/// <see cref="IMarchArrivalResultAttackFieldBoss"/> の拡張メソッドを提供します。
	/// </summary>
	public static class IMarchArrivalResultAttackFieldBossExtensions
	{
		/// <summary>フィールドボスのマスタが取得できるかどうかを取得します。</summary>
		/// <param name="arrivalResult">到着結果</param>
		/// <returns>マスタが取得できる場合は true。</returns>
		public static bool IsAvailable(this IMarchArrivalResultAttackFieldBoss arrivalResult)
		{
			return arrivalResult != null && arrivalResult.FieldBossMaster != null;
		}

		/// <summary>ユニークボス以外に対して与ダメージがあるかどうかを取得します。</summary>
		/// <param name="arrivalResult">到着結果</param>
		/// <returns>与ダメージがある場合は true。</returns>
		public static bool HasAnyDamages(this IMarchArrivalResultAttackFieldBoss arrivalResult)
		{
			// A missing master counts as not unique, so the damage check still runs. For a unique
			// boss the answer is false whatever LifeDamages holds, and null or empty damages also
			// give false.
			var isUniqueBoss = arrivalResult.FieldBossMaster?.IsUniqueBoss ?? false;
			if (isUniqueBoss) return false;
			var damages = arrivalResult.LifeDamages;
			return damages != null && damages.Any();
		}
	}
}
