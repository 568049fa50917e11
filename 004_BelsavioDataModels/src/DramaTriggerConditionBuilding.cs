/*
 * Describes a trigger condition that refers to a building by MasterId and adds optional MinGrade,
 * MaxGrade and Value numbers to the inherited Exists flag. It registers under discriminator 2 as a
 * merged child of DramaTriggerCondition, with IRecordAccessor mapping indices 0 to 4 to these
 * fields in order.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public class DramaTriggerConditionBuilding : DramaTriggerCondition, IRecordAccessor
	{
		public override DramaTriggerConditionType Discriminator => DramaTriggerConditionType.Building;

		// field index: 1
		public int MasterId { get; set; }

		// field index: 2
		public int? MinGrade { get; set; }

		// field index: 3
		public int? MaxGrade { get; set; }

		// field index: 4
		public int? Value { get; set; }


		public DramaTriggerConditionBuilding() {}

		/// <summary>
		/// All values are stored as given, with no check that minGrade is at most maxGrade.
		/// </summary>
		public DramaTriggerConditionBuilding(bool exists, int masterId, int? minGrade, int? maxGrade, int? value)
		{
			Exists = exists;
			MasterId = masterId;
			MinGrade = minGrade;
			MaxGrade = maxGrade;
			Value = value;
		}

		/// <summary>
		/// All fields are ints or nullable ints, so the copy shares no state with its source.
		/// </summary>
		public DramaTriggerConditionBuilding(DramaTriggerConditionBuilding x) : this(x.Exists, x.MasterId, x.MinGrade, x.MaxGrade, x.Value) {}

		static DramaTriggerConditionBuilding()
		{
			TypeRepository.Register(typeof(DramaTriggerConditionBuilding), new MergedChildTypeInfo(
				typeof(DramaTriggerConditionBuilding),
				new RecordFieldInfo[]
				{
		            new RecordFieldInfo(typeof(bool), "exists",  0),
		            new RecordFieldInfo(typeof(int), "master_id",  1),
		            new RecordFieldInfo(typeof(int?), "min_grade",  2),
		            new RecordFieldInfo(typeof(int?), "max_grade",  3),
		            new RecordFieldInfo(typeof(int?), "value",  4),
				},
				1417618444, // id of Belsavio.DataModels.DramaTriggerConditionBuilding
				New, // function which returns new instance
				2)  // discriminator enum value
			);
		}

		static DramaTriggerConditionBuilding New() => new DramaTriggerConditionBuilding();

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Exists;
				case 1: return MasterId;
				case 2: return MinGrade;
				case 3: return MaxGrade;
				case 4: return Value;
			}
			// Indices outside 0 to 4 return null.
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Exists = (bool)value; break;
				// MasterId needs a boxed int; null or another type throws, while indices 2 to 4
				// accept null.
				case 1: MasterId = (int)value; break;
				case 2: MinGrade = (int?)value; break;
				case 3: MaxGrade = (int?)value; break;
				case 4: Value = (int?)value; break;
			}
		}
	}
}
