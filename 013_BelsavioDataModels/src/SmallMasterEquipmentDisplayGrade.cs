/*
 * Holds an id and a plain int array of grades, registered with TypeRepository so the serializer
 * can create it and access both fields by index.
 */
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public class SmallMasterEquipmentDisplayGrade : SmallMaster, IRecordAccessor, IRecordNumberAccessor
	{
		public override SmallMasterType Discriminator => SmallMasterType.EquipmentDisplayGrade;

		public int[] Grades { get; set; } = default!;

		public SmallMasterEquipmentDisplayGrade() { }

		public SmallMasterEquipmentDisplayGrade(int id, int[] grades)
		{
			Id = id;
			Grades = grades;
		}

		static SmallMasterEquipmentDisplayGrade()
		{
			// The grades field is an int array yet carries no number flag. Only index 0 goes
			// through GetNumber and SetNumber; the array goes through Get and Set as an object.
			TypeRepository.Register(typeof(SmallMasterEquipmentDisplayGrade), new MergedChildTypeInfo(typeof(SmallMasterEquipmentDisplayGrade), new[]
			{
				new RecordFieldInfo(typeof(int), "id", 0, true),
				new RecordFieldInfo(typeof(int[]), "grades", 1)
			}, 451761387, () => new SmallMasterEquipmentDisplayGrade(), 13, null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0:
					return this.Id;
				case 1:
					return this.Grades;
				default:
					return null;
			}
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0:
					return (Number)this.Id;
				default:
					return default;
			}
		}

		/// <summary>
		/// Set(1, value) stores the given array reference as is; null is accepted and leaves Grades
		/// null.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					this.Id = (int)value;
					break;
				case 1:
					this.Grades = (int[])value;
					break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				case 0:
					this.Id = (int)value;
					break;
			}
		}
	}
}
