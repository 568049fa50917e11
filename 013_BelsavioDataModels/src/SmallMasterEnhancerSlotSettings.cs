/*
 * Holds an id and an array of EnhancerSlotUnlockCondition entries, readable and writable by field
 * index for the serializer, and passes an injected MasterRepository on to those conditions.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public class SmallMasterEnhancerSlotSettings : SmallMaster, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
	{
		public override SmallMasterType Discriminator => SmallMasterType.EnhancerSlotSettings;

		public EnhancerSlotUnlockCondition[] EnhancerSlotUnlockConditions { get; set; } = default!;

		public SmallMasterEnhancerSlotSettings() { }

		public SmallMasterEnhancerSlotSettings(int id, EnhancerSlotUnlockCondition[] enhancerSlotUnlockConditions)
		{
			Id = id;
			EnhancerSlotUnlockConditions = enhancerSlotUnlockConditions;
		}

		static SmallMasterEnhancerSlotSettings()
		{
			// The field order here defines the indices used by Get, Set, GetNumber and SetNumber.
			// Reordering one without the others makes index 1 read or write the wrong property or
			// fail the cast.
			TypeRepository.Register(typeof(SmallMasterEnhancerSlotSettings), new MergedChildTypeInfo(typeof(SmallMasterEnhancerSlotSettings), new[]
			{
				new RecordFieldInfo(typeof(int), "id", 0, true),
				new RecordFieldInfo(typeof(EnhancerSlotUnlockCondition[]), "enhancer_slot_unlock_conditions", 1)
			}, -643421118, () => new SmallMasterEnhancerSlotSettings(), 24, null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0:
					return this.Id;
				case 1:
					return this.EnhancerSlotUnlockConditions;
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
					this.EnhancerSlotUnlockConditions = (EnhancerSlotUnlockCondition[])value;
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
		/// Stores the repository in the inherited _masters field first, then forwards it to the
		/// condition array.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			this._masters = repository;
			// Skipped when the array is null, as it is after the empty constructor until Set(1,
			// ...) or the property assigns one.
			if (this.EnhancerSlotUnlockConditions != null) this.EnhancerSlotUnlockConditions.SetRepository(repository);
		}
	}
}
