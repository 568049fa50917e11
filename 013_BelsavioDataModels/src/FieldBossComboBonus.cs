/*
 * Holds a bonus value paired with an attacker count as a registered two-field record. Unlike the
 * records around it, it takes no repository. Both fields are int, so every index works through
 * both accessor pairs.
 */
using WelneLio;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
namespace Belsavio.DataModels
{
	public class FieldBossComboBonus : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor
	{
		public int Bonus { get; set; }

		public int AttackerCount { get; set; }

		public FieldBossComboBonus()
		{
		}
		public FieldBossComboBonus(int bonus, int attackerCount)
		{
			Bonus = bonus;
			AttackerCount = attackerCount;
		}

		static FieldBossComboBonus()
		{
			// Both flags are true because both fields are int; index 0 is Bonus and index 1 is
			// AttackerCount in every switch below.
			TypeRepository.Register(typeof(FieldBossComboBonus), new ComplexTypeInfo(typeof(FieldBossComboBonus), new RecordFieldInfo[] { new RecordFieldInfo(typeof(int), "bonus", 0, true), new RecordFieldInfo(typeof(int), "attacker_count", 1, true) }, 1908396499, () => new FieldBossComboBonus()));
		}

		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0:
					return Bonus;
				case 1:
					return AttackerCount;
			}

			// An index other than 0 or 1 gives null here and default(Number) in GetNumber, and is
			// ignored by both setters.
			return null;
		}

		GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0:
					return Bonus;
				case 1:
					return AttackerCount;
			}

			return default(GeneratedCommon.Serialization.Number);
		}

		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					Bonus = (int)value;
					break;
				case 1:
					AttackerCount = (int)value;
					break;
			}
		}

		void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
		{
			switch (index)
			{
				case 0:
					Bonus = value;
					break;
				case 1:
					AttackerCount = value;
					break;
			}
		}
	}
}
