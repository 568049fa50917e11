/*
 * Holds the time a field boss summon was created together with two member counts, as a registered
 * record with no repository. System is imported for DateTimeOffset, the one non-numeric field,
 * which moves only through Get and Set, while the two counts move through every accessor.
 */
using WelneLio;
using System;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
namespace Belsavio.DataModels
{
	public class FieldBossSummonInfo : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor
	{
		public DateTimeOffset CreatedDate { get; set; }

		public int MemberCount { get; set; }

		public int MaxSummonBonusMemberCount { get; set; }

		public FieldBossSummonInfo()
		{
		}
		public FieldBossSummonInfo(DateTimeOffset createdDate, int memberCount, int maxSummonBonusMemberCount)
		{
			CreatedDate = createdDate;
			MemberCount = memberCount;
			MaxSummonBonusMemberCount = maxSummonBonusMemberCount;
		}

		static FieldBossSummonInfo()
		{
			// created_date is flagged false, so index 0 is absent from GetNumber and SetNumber;
			// asking GetNumber for it returns default(Number), not the date.
			TypeRepository.Register(typeof(FieldBossSummonInfo), new ComplexTypeInfo(typeof(FieldBossSummonInfo), new RecordFieldInfo[] { new RecordFieldInfo(typeof(DateTimeOffset), "created_date", 0, false), new RecordFieldInfo(typeof(int), "member_count", 1, true), new RecordFieldInfo(typeof(int), "max_summon_bonus_member_count", 2, true) }, -1436779954, () => new FieldBossSummonInfo()));
		}

		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0:
					return CreatedDate;
				case 1:
					return MemberCount;
				case 2:
					return MaxSummonBonusMemberCount;
			}

			return null;
		}

		GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 1:
					return MemberCount;
				case 2:
					return MaxSummonBonusMemberCount;
			}

			return default(GeneratedCommon.Serialization.Number);
		}

		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					// The unbox needs a boxed DateTimeOffset. A boxed DateTime throws
					// InvalidCastException even though DateTime converts implicitly to
					// DateTimeOffset, because unboxing applies no conversions.
					CreatedDate = (DateTimeOffset)value;
					break;
				case 1:
					MemberCount = (int)value;
					break;
				case 2:
					MaxSummonBonusMemberCount = (int)value;
					break;
			}
		}

		void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
		{
			switch (index)
			{
				case 1:
					MemberCount = value;
					break;
				case 2:
					MaxSummonBonusMemberCount = value;
					break;
			}
		}
	}
}
