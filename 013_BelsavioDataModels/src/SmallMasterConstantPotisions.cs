/*
 * Holds an id and an array of FieldSearchPositionInfo entries, registered so the serializer can
 * create an instance through the empty constructor and fill it by field index.
 */
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public class SmallMasterConstantPotisions : SmallMaster, IRecordAccessor, IRecordNumberAccessor
	{
		public override SmallMasterType Discriminator => SmallMasterType.ConstantPotisions;

		public FieldSearchPositionInfo[] FieldSearchPositions { get; set; } = default!;

		public SmallMasterConstantPotisions() { }

		public SmallMasterConstantPotisions(int id, FieldSearchPositionInfo[] fieldSearchPositions)
		{
			Id = id;
			FieldSearchPositions = fieldSearchPositions;
		}

		static SmallMasterConstantPotisions()
		{
			// Index 1 is the array and has no number flag, which is why GetNumber returns default
			// and SetNumber does nothing for it.
			TypeRepository.Register(typeof(SmallMasterConstantPotisions), new MergedChildTypeInfo(typeof(SmallMasterConstantPotisions), new[]
			{
				new RecordFieldInfo(typeof(int), "id", 0, true),
				new RecordFieldInfo(typeof(FieldSearchPositionInfo[]), "field_search_positions", 1)
			}, 2108053951, () => new SmallMasterConstantPotisions(), 25, null));
		}

		/// <summary>
		/// Any index other than 0 or 1 yields null, so the result alone cannot tell an unknown
		/// index from an unset array.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0:
					return this.Id;
				case 1:
					return this.FieldSearchPositions;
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
		/// Casting null to the array type succeeds and clears the positions, while index 0 needs a
		/// boxed int.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					this.Id = (int)value;
					break;
				case 1:
					this.FieldSearchPositions = (FieldSearchPositionInfo[])value;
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
