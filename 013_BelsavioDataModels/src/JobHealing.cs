/*
 * Defines the healing kind of Job, which holds a soldier array and an optional light-mode flag,
 * plus a HasFlag helper for HealingType. HealingType joins two choices with bitwise OR. Defense or
 * offense comes from IsDefenseSoldierJob, which reads the first soldier, and light or normal comes
 * from IsLightMode. Registration and the accessors cover slots 0 to 8, and both SetRepository
 * methods forward to the soldiers.
 */
using System;
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Serialization;
using WelneLio;

namespace Belsavio.DataModels
{
	public static class HealingTypeExtensions
	{
		/// <summary>
		/// This is true only when every bit of target is set in self, so DefenseSoldier | LightMode
		/// needs both bits. A zero target always matches.
		/// </summary>
		public static bool HasFlag(this HealingType self, HealingType target) => (self & target) == target;
	}

	public partial class JobHealing : Job, IJobSoldier
	{
		// Data
		// id
		// start_date
		// finish_date
		// original_finish_date
		// cancel_type
		// can_help_request
		// help_info
		[Attribute(7)] public Soldier[] Soldiers { get; set; }
		/// <summary>
		/// Only true selects light mode in the two properties below, so null and false act the
		/// same. For example, defense soldiers with null give DefenseSoldier | Normal.
		/// </summary>
		[Attribute(8, IsOptional = true, DefaultValue = default(bool))] public bool? IsLightMode { get; set; }


		// Basic
		public HealingType              HealingType              => this.IsDefenseSoldierJob() ? (IsLightMode == true
																			? HealingType.DefenseSoldier | HealingType.LightMode
																			: HealingType.DefenseSoldier | HealingType.Normal)
																		: (IsLightMode == true
																			? HealingType.OffenseSoldier | HealingType.LightMode
																			: HealingType.OffenseSoldier | HealingType.Normal);
		/// <summary>
		/// Unlike HealingType, this ignores the soldier type and depends on IsLightMode alone.
		/// </summary>
		public WoundedSoldiersAggregationTarget WoundedSoldiersAggregationTarget
																		 => IsLightMode == true ? WoundedSoldiersAggregationTarget.LightMode
																								: WoundedSoldiersAggregationTarget.Normal;
		/// <summary>
		/// IsDefenseSoldierJob reads the soldiers through this interface view, which decides the
		/// defense or offense half of HealingType.
		/// </summary>
		IEnumerable<Soldier> IJobSoldier.Soldiers                              => Soldiers;

		// BuiltIn(Reflection)
		public override JobType Discriminator => JobType.Healing;

		// computed property
	}

	public partial class JobHealing
	{
		public JobHealing()
		{
		}

		public JobHealing(int originalId,
				  DateTimeOffset startDate,
				  DateTimeOffset finishDate,
				  DateTimeOffset? originalFinishDate,
				  JobCancelType? cancelTypeInternal,
				  bool? canHelpRequest,
				  AllianceHelpInfo helpInfo,
				  Soldier[] soldiers,
				  bool? isLightMode)
		{
			OriginalId = originalId;
			StartDate = startDate;
			FinishDate = finishDate;
			OriginalFinishDate = originalFinishDate;
			CancelTypeInternal = cancelTypeInternal;
			CanHelpRequest = canHelpRequest;
			HelpInfo = helpInfo;
			Soldiers = soldiers;
			IsLightMode = isLightMode;
		}
	}

	public partial class JobHealing : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
	{
		/// <summary>
		/// Slot 8, is_light_mode, is numeric along with 0, 4 and 5, but the soldiers array in slot
		/// 7 is not.
		/// </summary>
		static JobHealing()
		{
			GeneratedCommon.Reflection.TypeRepository.Register(typeof(JobHealing), new GeneratedCommon.Reflection.MergedChildTypeInfo(typeof(JobHealing), new[]
			{
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "id", 0, true),
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(DateTimeOffset), "start_date", 1, false),
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(DateTimeOffset), "finish_date", 2, false),
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(DateTimeOffset?), "original_finish_date", 3, false),
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(JobCancelType?), "cancel_type", 4, true),
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(bool?), "can_help_request", 5, true),
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(AllianceHelpInfo), "help_info", 6, false),
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(Soldier[]), "soldiers", 7, false),
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(bool?), "is_light_mode", 8, true),
			}, 1675773933, () => new JobHealing(), 9, null));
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
				case 7: return Soldiers;
				case 8: return IsLightMode;
				default: return null;
			}
		}

		/// <summary>
		/// The bool? light-mode flag is passed straight through; indexes not listed return the
		/// default Number.
		/// </summary>
		GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0: return OriginalId;
				case 4: return (int?)CancelTypeInternal;
				case 5: return CanHelpRequest;
				case 8: return IsLightMode;
				default: return default(GeneratedCommon.Serialization.Number);
			}
		}

		/// <summary>
		/// Unknown indexes are ignored. Slot 7 accepts null or a Soldier[], and any other type
		/// throws.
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
				case 7: Soldiers = (Soldier[])value; break;
				case 8: IsLightMode = (bool?)value; break;
			}
		}

		void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
		{
			switch (index)
			{
				case 0: OriginalId = value; break;
				case 4: CancelTypeInternal = (JobCancelType?)(int?)value; break;
				case 5: CanHelpRequest = value; break;
				case 8: IsLightMode = value; break;
			}
		}

		// Loader, Dependency
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;

			// The repository is forwarded only to an array present at this moment. A Soldiers
			// array replaced later needs SetRepository called again.
			if (Soldiers != null)
				Soldiers.SetRepository(repository);
		}

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;

			// Same forwarding for master data; both repositories must reach the array for the
			// soldiers to be fully wired.
			if (Soldiers != null)
				Soldiers.SetRepository(repository);
		}
	}
}
