/*
 * Packs three 8-bit fields into a 24-bit code, where a zero field means "all". Contains checks
 * whether one code covers another field by field, and GeneralizedCodes lists every code that
 * covers this one. The factories place their arguments in the fields, and equality and hashing
 * depend only on the packed Code.
 */
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
	/// <summary>
	/// アビリティの任意パラメータ(24bit)。3つの8bitの欄を持ち、0の欄は「全て」を表す。
	/// 兵士: 種別・段階、ボス: 武器種別・ボス種別・レベル、その他: 対象(フラグ)を下位の欄に持つ。
	/// </summary>
	public struct AbilityOptionalCode : System.IEquatable<AbilityOptionalCode>
	{
		public int Code { get; }

		/// <summary>
		/// Only the low 24 bits are kept; for example, 0x1000001 becomes 0x000001.
		/// </summary>
		public AbilityOptionalCode(int code) { Code = code & 0xffffff; }

		/// <summary>
		/// Each field is masked to 8 bits first, so 0x1ff stored as field0 gives 0xff rather than
		/// spilling into field1.
		/// </summary>
		AbilityOptionalCode(int field0, int field1, int field2) : this((field0 & 0xff) | (field1 & 0xff) << 8 | (field2 & 0xff) << 16) { }

		/// <summary>
		/// Field 0 is bits 0–7, field 1 is bits 8–15 and field 2 is bits 16–23.
		/// </summary>
		int Field(int i) => (Code >> (i * 8)) & 0xff;

		public static readonly AbilityOptionalCode General = new AbilityOptionalCode(0);

		public static AbilityOptionalCode Soldier(SoldierType type, int tier = 0) => new AbilityOptionalCode((int)type, tier, 0);
		public static AbilityOptionalCode Boss(int weaponType, int bossType, int level) => new AbilityOptionalCode(weaponType, bossType, level);
		public static AbilityOptionalCode Battle(BattleAggregationTarget target) => new AbilityOptionalCode((int)target);
		public static AbilityOptionalCode HealingCapacity(WoundedSoldiersAggregationTarget target) => new AbilityOptionalCode((int)target);
		public static AbilityOptionalCode ExpeditionSpeed(ExpeditionDestinationMaster master) => new AbilityOptionalCode(master.ExpeditionDestinationType);

		public WoundedSoldiersAggregationTarget WoundedSoldiersAggregationTarget => (WoundedSoldiersAggregationTarget)Field(0);

		/// <summary>
		/// other の0でない欄が全てこのコードの欄と一致する(other がこのコードを包む)か。
		/// </summary>
		public bool Contains(AbilityOptionalCode other)
		{
			var self = this;
			// self is a copy because a lambda inside a struct cannot capture this. For example,
			// with this code at 0x000203 and other at 0x000200, field 0 of other is zero and field
			// 1 matches (2 == 2), so the result is true.
			return Enumerable.Range(0, 3).All(i => other.Field(i) == 0 || other.Field(i) == self.Field(i));
		}

		/// <summary>
		/// このコードを包むコード(自身から General まで)。欄を0にした全ての組み合わせ。
		/// </summary>
		public IEnumerable<AbilityOptionalCode> GeneralizedCodes
		{
			get
			{
				var code = Code;
				// Each of the three bits of m keeps one field: bit 0 gives 0xff, bit 1 gives
				// 2*0x7f80 = 0xff00, and bit 2 gives 4*0x3fc000 = 0xff0000. m runs from 7 down to
				// 0, so the result goes from the full code down to General, and Distinct drops
				// repeats from fields that are already zero. For example, 0x000203 gives 0x203,
				// 0x200, 0x003 and 0x000.
				return Enumerable.Range(0, 8).Reverse().Select(m => new AbilityOptionalCode(code & ((m & 1) * 0xff | (m & 2) * 0x7f80 | (m & 4) * 0x3fc000))).Distinct();
			}
		}

		public static explicit operator AbilityOptionalCode(ResourceType type) => new AbilityOptionalCode((int)type);
		/// <summary>
		/// Same as HealingCapacity: the target's value goes through the public constructor and is
		/// masked to 24 bits.
		/// </summary>
		public static explicit operator AbilityOptionalCode(WoundedSoldiersAggregationTarget target) => HealingCapacity(target);

		public static bool operator ==(AbilityOptionalCode x, AbilityOptionalCode y) => x.Code == y.Code;
		public static bool operator !=(AbilityOptionalCode x, AbilityOptionalCode y) => x.Code != y.Code;
		public bool Equals(AbilityOptionalCode other) => Code == other.Code;
		public override bool Equals(object obj) => obj is AbilityOptionalCode && Equals((AbilityOptionalCode)obj);
		/// <summary>
		/// The hash is the packed code itself, which agrees with ==, Equals and Contains all
		/// working on Code.
		/// </summary>
		public override int GetHashCode() => Code;
	}
}
