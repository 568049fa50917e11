using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;

namespace Belsavio.DataModels {
	/// <summary>
	/// Reinforcementコレクションのために、拡張メソッドを定義します。
	/// </summary>
	public static class ReinforcementExtensions {
		/// <summary>
		/// 援軍の兵士総数を返します。
		/// </summary>
		/// <returns>援軍の兵士総数の値。並んでいるのがnullまたは空のリストのときは0。</returns>
		public static long GetQuantity(this IEnumerable<Reinforcement> reinforcements) { if (reinforcements == null) return 0; return reinforcements.Select(x => x.Soldiers.GetQuantity( )).Sum( ); }
	}
}
