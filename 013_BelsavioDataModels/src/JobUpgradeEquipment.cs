/*
 * Defines the equipment-upgrade kind of Job, which adds the id of the equipment being upgraded and
 * a recipe master id to the seven shared job fields. Both ids are numeric slots, 7 and 8, in every
 * accessor. The two injected repositories are just stored. Equipment finds the item in the sync
 * repository's equipment inventory, and the recipe, its crafting master and its grade come from
 * MasterRepository, each on every read.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public partial class JobUpgradeEquipment : Job, IJobCraftEquipment
	{
		// Data
		// id
		// start_date
		// finish_date
		// original_finish_date
		// cancel_type
		// can_help_request
		// help_info
		[Attribute(7)] public int EquipmentId               { get; set; }
		/// <summary>
		/// The two ids point into different stores: EquipmentId into the inventory and
		/// EquipmentRecipeMasterId into master data.
		/// </summary>
		[Attribute(8)] public int EquipmentRecipeMasterId   { get; set; }


		// Basic
		public InventoryItemHolder<Equipment> Equipment                  => _inventories.Equipments.GetItemHolder(EquipmentId);
		/// <summary>
		/// Equipment, above, reads _inventories, which this class sets only in the SyncRepository
		/// SetRepository, so that call must come before any read.
		/// </summary>
		public EquipmentMaster                CraftingEquipmentMaster    => EquipmentRecipeMaster.EquipmentMaster;
		/// <summary>
		/// Each read repeats the recipe lookup, so changing EquipmentRecipeMasterId changes the
		/// grade at once.
		/// </summary>
		public int                            CraftingEquipmentGrade     => EquipmentRecipeMaster.Grade;

		// BuiltIn(Reflection)
		public override JobType Discriminator => JobType.UpgradeEquipment;

		// computed property
	}

	public partial class JobUpgradeEquipment
	{
		public JobUpgradeEquipment()
		{
		}

		/// <summary>
		/// Fills slots 0 to 8 in order, with the equipment id before the recipe id.
		/// </summary>
		public JobUpgradeEquipment(int originalId,
				  DateTimeOffset startDate,
				  DateTimeOffset finishDate,
				  DateTimeOffset? originalFinishDate,
				  JobCancelType? cancelTypeInternal,
				  bool? canHelpRequest,
				  AllianceHelpInfo helpInfo,
				  int equipmentId,
				  int equipmentRecipeMasterId)
		{
			OriginalId = originalId;
			StartDate = startDate;
			FinishDate = finishDate;
			OriginalFinishDate = originalFinishDate;
			CancelTypeInternal = cancelTypeInternal;
			CanHelpRequest = canHelpRequest;
			HelpInfo = helpInfo;
			EquipmentId = equipmentId;
			EquipmentRecipeMasterId = equipmentRecipeMasterId;
		}
	}

	public partial class JobUpgradeEquipment : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
	{
		/// <summary>
		/// Both id slots carry the numeric flag, so GetNumber and SetNumber handle 7 and 8 along
		/// with 0, 4 and 5.
		/// </summary>
		static JobUpgradeEquipment()
		{
			GeneratedCommon.Reflection.TypeRepository.Register(typeof(JobUpgradeEquipment), new GeneratedCommon.Reflection.MergedChildTypeInfo(typeof(JobUpgradeEquipment), new[]
			{
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "id", 0, true),
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(DateTimeOffset), "start_date", 1, false),
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(DateTimeOffset), "finish_date", 2, false),
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(DateTimeOffset?), "original_finish_date", 3, false),
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(JobCancelType?), "cancel_type", 4, true),
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(bool?), "can_help_request", 5, true),
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(AllianceHelpInfo), "help_info", 6, false),
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "equipment_id", 7, true),
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "equipment_recipe_master_id", 8, true),
			}, -1432290723, () => new JobUpgradeEquipment(), 14, null));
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
				case 7: return EquipmentId;
				case 8: return EquipmentRecipeMasterId;
				default: return null;
			}
		}

		/// <summary>
		/// Any other index returns the default Number; the cancel type is cast through int?.
		/// </summary>
		GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0: return OriginalId;
				case 4: return (int?)CancelTypeInternal;
				case 5: return CanHelpRequest;
				case 7: return EquipmentId;
				case 8: return EquipmentRecipeMasterId;
				default: return default(GeneratedCommon.Serialization.Number);
			}
		}

		/// <summary>
		/// Unknown indexes are ignored; null in slot 0, 1, 2, 7 or 8 throws when unboxed.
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
				case 7: EquipmentId = (int)value; break;
				case 8: EquipmentRecipeMasterId = (int)value; break;
			}
		}

		void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
		{
			switch (index)
			{
				case 0: OriginalId = value; break;
				case 4: CancelTypeInternal = (JobCancelType?)(int?)value; break;
				case 5: CanHelpRequest = value; break;
				case 7: EquipmentId = value; break;
				case 8: EquipmentRecipeMasterId = value; break;
			}
		}

		// Dependency
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			// Only stored, since the job keeps ids, not child objects, so nothing further needs
			// the repository.
			_inventories = repository;
		}

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
		}

		/// <summary>
		/// Looked up on each access with the current id, with no caching.
		/// </summary>
		public EquipmentRecipeMaster EquipmentRecipeMaster => MasterRepository.GetEquipmentRecipe(EquipmentRecipeMasterId);
	}
}
