/*
 * Converts an experience total into a level index over ordered thresholds, and maps a level back
 * to its threshold.
 */
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels {
	/// <summary>
	/// 経験値やレベル等表すクラス過ぎたるとき0代入
	/// </summary>
	public interface ILevelIndex {
		long? RequiredExp { get; }
	}
	public static class LevelIndexExtension {
		/// <summary>
		/// 最大値を超えたとき、最大値を返す
		/// </summary>
		public static int GetLevelIndex(this IEnumerable<ILevelIndex> list, long currentExp) {
			var i = 0;
			foreach (var x in list) {
				// currentExpがRequiredExpを満たさないとき
				if (x.RequiredExp.HasValue && currentExp < x.RequiredExp.Value)
					return i;
				++i;
			}

			// Reached when no threshold exceeds currentExp, so it returns the last index (-1 for
			// an empty list).
			return i - 1;
		}

		/// <summary>
		/// Level n reads entry n-2, so level 3 gives entry 1; level 1, out-of-range levels or a
		/// null threshold give 0.
		/// </summary>
		public static long GetRequiredExp(this IEnumerable<ILevelIndex> list, int targetLevel)
			=> list.ElementAtOrDefault(targetLevel - 2)?.RequiredExp ?? 0;
	}
}
