/*
 * Holds an ordinal alongside a total count for a field boss time attack, as a two-field int record
 * registered for access by index and taking no repository.
 */
using WelneLio;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
namespace Belsavio.DataModels
{
	public class FieldBossTimeAttackInfo : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor
	{
		public int Ordinal { get; set; }

		public int TotalCount { get; set; }

		public FieldBossTimeAttackInfo()
		{
		}
		public FieldBossTimeAttackInfo(int ordinal, int totalCount)
		{
			Ordinal = ordinal;
			TotalCount = totalCount;
		}

		static FieldBossTimeAttackInfo()
		{
			// Both fields are int and flagged true, so Get, Set, GetNumber and SetNumber all
			// handle indices 0 and 1 and nothing else.
			TypeRepository.Register(typeof(FieldBossTimeAttackInfo), new ComplexTypeInfo(typeof(FieldBossTimeAttackInfo), new RecordFieldInfo[] { new RecordFieldInfo(typeof(int), "ordinal", 0, true), new RecordFieldInfo(typeof(int), "total_count", 1, true) }, 1810377804, () => new FieldBossTimeAttackInfo()));
		}

		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0:
					return Ordinal;
				case 1:
					return TotalCount;
			}

			return null;
		}

		GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0:
					return Ordinal;
				case 1:
					return TotalCount;
			}

			return default(GeneratedCommon.Serialization.Number);
		}

		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					// Unboxing requires a boxed int. Any other index is ignored and leaves the
					// record unchanged.
					Ordinal = (int)value;
					break;
				case 1:
					TotalCount = (int)value;
					break;
			}
		}

		void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
		{
			switch (index)
			{
				case 0:
					Ordinal = value;
					break;
				case 1:
					TotalCount = value;
					break;
			}
		}
	}
}
