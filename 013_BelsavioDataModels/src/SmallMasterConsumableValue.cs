/*
 * Holds an id and an array of ConsumableValueMaster entries and exposes them by field index to the
 * serializer. It also takes part in repository injection: SetRepository stores the repository on
 * this object and hands it on by calling SetRepository on the array.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public class SmallMasterConsumableValue : SmallMaster, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
	{
		public override SmallMasterType Discriminator => SmallMasterType.ConsumableValue;

		public ConsumableValueMaster[] ConsumableValueMasters { get; set; } = default!;

		public SmallMasterConsumableValue() { }

		public SmallMasterConsumableValue(int id, ConsumableValueMaster[] consumableValueMasters)
		{
			Id = id;
			ConsumableValueMasters = consumableValueMasters;
		}

		static SmallMasterConsumableValue()
		{
			// Only id is flagged true, matching the single index the Number accessors handle.
			TypeRepository.Register(typeof(SmallMasterConsumableValue), new MergedChildTypeInfo(typeof(SmallMasterConsumableValue), new[]
			{
				new RecordFieldInfo(typeof(int), "id", 0, true),
				new RecordFieldInfo(typeof(ConsumableValueMaster[]), "consumable_value_masters", 1)
			}, -1594069439, () => new SmallMasterConsumableValue(), 6, null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0:
					return this.Id;
				case 1:
					return this.ConsumableValueMasters;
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
					this.ConsumableValueMasters = (ConsumableValueMaster[])value;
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

		/// <summary>
		/// Should run after deserialization has filled ConsumableValueMasters. If it is called
		/// earlier, the null check skips the array, and its entries are not passed the repository
		/// by this call.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			this._masters = repository;
			if (this.ConsumableValueMasters != null) this.ConsumableValueMasters.SetRepository(repository);
		}
	}
}
