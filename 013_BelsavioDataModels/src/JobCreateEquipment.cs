/*
 * Defines the equipment-creation kind of Job, which adds a single recipe master id to the seven
 * shared job fields. Slots 0 to 7 are registered and reached by the index-based accessors, and
 * slot 7 is also numeric. Only a MasterRepository is injected. The recipe, its equipment master
 * and its grade are resolved from the id on every read, not stored.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public partial class JobCreateEquipment : Job, IJobCraftEquipment
	{
		// Data
		// id
		// start_date
		// finish_date
		// original_finish_date
		// cancel_type
		// can_help_request
		// help_info
		[Attribute(7)] public int EquipmentRecipeMasterId { get; set; }


		// Basic
		public EquipmentMaster     CraftingEquipmentMaster => EquipmentRecipeMaster.EquipmentMaster;
		/// <summary>
		/// Both crafting properties go through EquipmentRecipeMaster, so each read runs a fresh
		/// lookup that follows the current EquipmentRecipeMasterId.
		/// </summary>
		public int                 CraftingEquipmentGrade  => EquipmentRecipeMaster.Grade;

		// BuiltIn(Reflection)
		public override JobType Discriminator => JobType.CreateEquipment;

		// computed property
	}

	public partial class JobCreateEquipment
	{
		public JobCreateEquipment()
		{
		}

		/// <summary>
		/// Fills slots 0 to 7 in order; originalId goes to OriginalId, the "id" slot.
		/// </summary>
		public JobCreateEquipment(int originalId,
				  DateTimeOffset startDate,
				  DateTimeOffset finishDate,
				  DateTimeOffset? originalFinishDate,
				  JobCancelType? cancelTypeInternal,
				  bool? canHelpRequest,
				  AllianceHelpInfo helpInfo,
				  int equipmentRecipeMasterId)
		{
			OriginalId = originalId;
			StartDate = startDate;
			FinishDate = finishDate;
			OriginalFinishDate = originalFinishDate;
			CancelTypeInternal = cancelTypeInternal;
			CanHelpRequest = canHelpRequest;
			HelpInfo = helpInfo;
			EquipmentRecipeMasterId = equipmentRecipeMasterId;
		}
	}

	public partial class JobCreateEquipment : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor, IDependent<MasterRepository>
	{
		/// <summary>
		/// Slot 7 carries the numeric flag along with id, cancel_type and can_help_request,
		/// matching the cases in GetNumber and SetNumber.
		/// </summary>
		static JobCreateEquipment()
		{
			GeneratedCommon.Reflection.TypeRepository.Register(typeof(JobCreateEquipment), new GeneratedCommon.Reflection.MergedChildTypeInfo(typeof(JobCreateEquipment), new[]
			{
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "id", 0, true),
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(DateTimeOffset), "start_date", 1, false),
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(DateTimeOffset), "finish_date", 2, false),
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(DateTimeOffset?), "original_finish_date", 3, false),
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(JobCancelType?), "cancel_type", 4, true),
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(bool?), "can_help_request", 5, true),
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(AllianceHelpInfo), "help_info", 6, false),
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "equipment_recipe_master_id", 7, true),
			}, -1085643136, () => new JobCreateEquipment(), 7, null));
		}

		object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return OriginalId;
				case 1: return StartDate;
				case 2: return FinishDate;
				case 3: return OriginalFinishDate;
				case 4: return CancelTypeInternal;
				case 5: return CanHelpRequest;
				case 6: return HelpInfo;
				case 7: return EquipmentRecipeMasterId;
				default: return null;
			}
		}

		/// <summary>
		/// The cancel type goes through int?; indexes outside 0, 4, 5 and 7 return the default
		/// Number.
		/// </summary>
		GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0: return OriginalId;
				case 4: return (int?)CancelTypeInternal;
				case 5: return CanHelpRequest;
				case 7: return EquipmentRecipeMasterId;
				default: return default(GeneratedCommon.Serialization.Number);
			}
		}

		/// <summary>
		/// Unknown indexes are ignored; null in slot 0, 1, 2 or 7 throws when unboxed.
		/// </summary>
		void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: OriginalId = (int)value; break;
				case 1: StartDate = (DateTimeOffset)value; break;
				case 2: FinishDate = (DateTimeOffset)value; break;
				case 3: OriginalFinishDate = (DateTimeOffset?)value; break;
				case 4: CancelTypeInternal = (JobCancelType?)value; break;
				case 5: CanHelpRequest = (bool?)value; break;
				case 6: HelpInfo = (AllianceHelpInfo)value; break;
				case 7: EquipmentRecipeMasterId = (int)value; break;
			}
		}

		void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
		{
			switch (index)
			{
				case 0: OriginalId = value; break;
				case 4: CancelTypeInternal = (JobCancelType?)(int?)value; break;
				case 5: CanHelpRequest = value; break;
				case 7: EquipmentRecipeMasterId = value; break;
			}
		}

		// Dependency
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			// Nothing is forwarded here because the job holds only an id, not child objects.
			_masters = repository;
		}

		/// <summary>
		/// Evaluated on each access through the MasterRepository property, with no caching.
		/// </summary>
		public EquipmentRecipeMaster EquipmentRecipeMaster => MasterRepository.GetEquipmentRecipe(EquipmentRecipeMasterId);
	}
}
