/*
 * Describes an ability whose value grows with a prison grade and with the highest prisoner level,
 * using one gain table for each. ToAbilityIndexValue adds one entry from each table to build an
 * indexed value for the ability code. Registration and the index accessors cover the three fields,
 * and the code is also exposed as a number.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	/// <summary>
	/// 捕獲物のステータスが上昇する特性
	/// </summary>
	public class CapturingAbility : IRecordAccessor, IRecordNumberAccessor
	{
		/// <summary>
		/// IndexedValueに変換する
		/// </summary>
		public AbilityIndexedValue ToAbilityIndexValue(int prisonGrade, int maxPrisonerLevel)
		{
			// A max prisoner level of 0 yields a value of 0 without reading either table, so
			// prisonGrade is not checked in that case.
			if (maxPrisonerLevel == 0) return new AbilityIndexedValue(Code, 0);

			// Both tables are 1-based. For example, prisonGrade 2 and level 3 with GainPerGrade
			// [5,10] and GainPerValiantLevel [1,2,4] give 10 + 4 = 14. An argument outside its
			// table throws IndexOutOfRangeException.
			var gradeGain = GainPerGrade[prisonGrade - 1];
			var levelGain = GainPerValiantLevel[maxPrisonerLevel - 1];
			return new AbilityIndexedValue(Code, gradeGain + levelGain);
		}

		/// <summary>
		/// Abilityの元のコード(リンク先を示すIndexではない)。
		/// </summary>
		public AbilityCode Code { get; set; }

		/// <summary>
		/// グレードごとの獲得パラメータ
		/// </summary>
		public int[] GainPerGrade { get; set; }

		/// <summary>
		/// 捕虜の武勇レベルごとの獲得パラメータ
		/// </summary>
		public int[] GainPerValiantLevel { get; set; }

		public CapturingAbility() { }
		public CapturingAbility(AbilityCode code, int[] gainPerGrade, int[] gainPerValiantLevel)
		{
			Code = code;
			GainPerGrade = gainPerGrade;
			GainPerValiantLevel = gainPerValiantLevel;
		}

		static CapturingAbility()
		 {
			TypeRepository.Register(typeof(CapturingAbility), new ComplexTypeInfo(typeof(CapturingAbility), new RecordFieldInfo[] {
				new RecordFieldInfo(typeof(AbilityCode), "code", 0, true),
				new RecordFieldInfo(typeof(int[]), "gain_per_grade", 1, false),
				new RecordFieldInfo(typeof(int[]), "gain_per_valiant_level", 2, false)
			}, typeGuid: 1064276623, accessor: () => new CapturingAbility(), recordAccessor: null));
		}
		object IRecordAccessor.Get(int index) { switch (index) {
			case 0: return this.Code;
			case 1: return this.GainPerGrade;
			case 2: return this.GainPerValiantLevel;
			default: return null;/*<ここには通常来ない>*/
		} }
		Number IRecordNumberAccessor.GetNumber(int index) { switch (index) {
			// Code converts through long to reach Number, and SetNumber reverses the same path.
			case 0: return (Number)(long)this.Code;
		} return default(Number); }
		void IRecordAccessor.Set(int index, object value) { switch (index) {
			case 0: this.Code = (AbilityCode)value; break;
			case 1: this.GainPerGrade = (int[])value; break;
			case 2: this.GainPerValiantLevel = (int[])value; break;
		} }
		void IRecordNumberAccessor.SetNumber(int index, Number value) { switch (index) {
			case 0: this.Code = (AbilityCode)(long)value; break;
		} }
	}
}
