/*
 * Requests the sale of one equipment item by its integer id, as a record registered with
 * TypeRepository so a serializer can build it through the parameterless constructor and access the
 * id by index.
 */
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public class SellEquipmentRequest : IRecordAccessor, IRecordNumberAccessor
	{
		static SellEquipmentRequest()
		{
			TypeRepository.Register(typeof(SellEquipmentRequest), new ComplexTypeInfo(typeof(SellEquipmentRequest), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(int), "equipment_id", 0, true)
			}, -1944411562, () => new SellEquipmentRequest(), null));
		}
		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return EquipmentId;
				default: return null;
			}
		}
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				// The id is also served here because field 0 is numeric; other indices read as
				// zero.
				case 0: return EquipmentId;
				default: return Number.Zero;
			}
		}
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					// Unboxing requires a boxed int; null or another numeric type throws.
					EquipmentId = (int)value;
					break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				case 0:
					EquipmentId = (int)value;
					break;
			}
		}
		public SellEquipmentRequest() { }
		public SellEquipmentRequest(int equipmentId)
		{
			EquipmentId = equipmentId;
		}

		public int EquipmentId { get; set; }
	}
}
