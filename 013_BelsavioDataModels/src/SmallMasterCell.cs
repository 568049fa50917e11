/*
 * A settings record holding an id and an array of CellMaster entries. It is registered with
 * TypeRepository so the serializer can build it through the parameterless constructor and read or
 * write its fields by index through the accessor interfaces.
 */
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public class SmallMasterCell : SmallMaster, IRecordAccessor, IRecordNumberAccessor
	{
		public override SmallMasterType Discriminator => SmallMasterType.Cell;

		public CellMaster[] CellMasters { get; set; } = default!;

		public SmallMasterCell() { }

		public SmallMasterCell(int id, CellMaster[] cellMasters)
		{
			Id = id;
			CellMasters = cellMasters;
		}

		static SmallMasterCell()
		{
			// Runs once, the first time the type is touched. The field indices here must match the
			// switch cases below. Only the int id is flagged true, matching the one index that
			// GetNumber and SetNumber handle.
			TypeRepository.Register(typeof(SmallMasterCell), new MergedChildTypeInfo(typeof(SmallMasterCell), new[]
			{
				new RecordFieldInfo(typeof(int), "id", 0, true),
				new RecordFieldInfo(typeof(CellMaster[]), "cell_masters", 1)
			}, 1603820007, () => new SmallMasterCell(), 2, null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0:
					return this.Id;
				case 1:
					return this.CellMasters;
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

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					this.Id = (int)value;
					break;
				case 1:
					this.CellMasters = (CellMaster[])value;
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
