/*
 * Enumerates soldier categories as bit flags, with Offense combining Infantry, Ranged and Cavalry.
 * It also converts a single category to the index used for base soldier stats.
 */
using GeneratedCommon;

namespace Belsavio.DataModels {
	/// <summary>
	/// 兵士種別を列挙します。
	/// </summary>
	[System.Runtime.Serialization.DataContractAttribute ]
	[System.Flags]
	public enum SoldierType :int{
		/// <summary>
		/// いずれも満たさないかもしれない兵士種別を表す値。
		/// </summary>
		Any = 0,
		/// <summary>
		/// 歩兵の兵士種別を表す値。
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value= @"Infantry")]
		Infantry = 1,
		/// <summary>
		/// 弓兵の兵士種別を表す値。
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value= @"Ranged")]
		Ranged = 2,
		/// <summary>
		/// 騎兵の兵士種別を表す値。
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value= @"Cavalry")]
		Cavalry = 4,
		/// <summary>
		/// 攻城兵器の兵士種別を表す値。
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value= @"Siege")]
		Siege = 8,
		/// <summary>
		/// 防衛兵器の兵士種別を表す値。
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value= @"Defense")]
		Defense = 16,
		/// <summary>
		/// 攻撃兵団の兵士種別を表す値。
		/// </summary>
		[System.Runtime.Serialization.EnumMemberAttribute(Value= @"Offense")]
		Offense = Infantry | Ranged | Cavalry,
	}
	public static class SoldierTypeExtensions {
		/// <summary>
		/// 兵士マスターの<see cref="SoldierType"/>から基本ステータスを取得するインデックスに変換します。
		/// </summary>
		/// <returns>兵士ベース力あるいは兵士ベースステータスを取得に指標とするインデックスの値。兵士種別が兵団以外の場合は0～5のいずれか。</returns>
		public static int ToIndex(this SoldierType type) {
			// Only Any and the five single flags map, to 0 through 5; for example, Cavalry (value
			// 4) gives 3. Offense (value 7) and any other combination, such as Infantry|Siege
			// (value 9), throw InvalidOperationException.
			switch (type) {
				case SoldierType.Any: return 0;
				case SoldierType.Infantry: return 1;
				case SoldierType.Ranged: return 2;
				case SoldierType.Cavalry: return 3;
				case SoldierType.Siege: return 4;
				case SoldierType.Defense: return 5;
				case SoldierType.Offense: default: throw new System.InvalidOperationException();
			}
		}
	}
}
