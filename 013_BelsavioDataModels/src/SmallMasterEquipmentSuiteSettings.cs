/*
 * Holds an id, an int default count and an array of ConditionAbilityNode unlock conditions. The
 * static constructor registers the three fields in index order 0 to 2, and the accessors map those
 * indices to properties. SetRepository stores the repository and forwards it to the unlock
 * conditions when they are present.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public class SmallMasterEquipmentSuiteSettings : SmallMaster, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
	{
		public override SmallMasterType Discriminator => SmallMasterType.EquipmentSuiteSettings;

		public int DefaultCount { get; set; } = default!;

		public ConditionAbilityNode[] UnlockConditions { get; set; } = default!;

		public SmallMasterEquipmentSuiteSettings() { }

		public SmallMasterEquipmentSuiteSettings(int id, int defaultCount, ConditionAbilityNode[] unlockConditions)
		{
			Id = id;
			DefaultCount = defaultCount;
			UnlockConditions = unlockConditions;
		}

		static SmallMasterEquipmentSuiteSettings()
		{
			// Both int fields, id and default_count, are flagged true, which matches indices 0 and
			// 1 in GetNumber and SetNumber. Index 2 is reachable only through Get and Set.
			TypeRepository.Register(typeof(SmallMasterEquipmentSuiteSettings), new MergedChildTypeInfo(typeof(SmallMasterEquipmentSuiteSettings), new[]
			{
				new RecordFieldInfo(typeof(int), "id", 0, true),
				new RecordFieldInfo(typeof(int), "default_count", 1, true),
				new RecordFieldInfo(typeof(ConditionAbilityNode[]), "unlock_conditions", 2)
			}, 1357194402, () => new SmallMasterEquipmentSuiteSettings(), 20, null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0:
					return this.Id;
				case 1:
					return this.DefaultCount;
				case 2:
					return this.UnlockConditions;
				default:
					return null;
			}
		}

		/// <summary>
		/// Index 2 and any unknown index fall to default rather than throwing, so a wrong index
		/// here fails silently.
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0:
					return (Number)this.Id;
				case 1:
					return (Number)this.DefaultCount;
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
					this.DefaultCount = (int)value;
					break;
				case 2:
					this.UnlockConditions = (ConditionAbilityNode[])value;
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
				case 1:
					this.DefaultCount = (int)value;
					break;
			}
		}

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			this._masters = repository;
			// The null check lets this run on an instance whose conditions were never set.
			if (this.UnlockConditions != null) this.UnlockConditions.SetRepository(repository);
		}
	}
}
