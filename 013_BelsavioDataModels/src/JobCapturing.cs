/*
 * Defines the capturing kind of Job. It adds a city position, an optional captured valiant and a
 * seal flag to the seven shared job fields, and ExecutionType uses the valiant and the flag to
 * pick how the capture ends. The static constructor registers ten slots, which the four
 * index-based accessors read and write. The SetRepository methods store each repository and pass
 * it on to the valiant, so they must run after Valiant is assigned.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Serialization;
using WelneLio;

namespace Belsavio.DataModels
{
	public partial class JobCapturing : Job
	{
		// Data
		// id
		// start_date
		// finish_date
		// original_finish_date
		// cancel_type
		// can_help_request
		// help_info
		[Attribute(7, IsOptional = true)] public GlobalPosition CityPosition { get; set; }
		/// <summary>
		/// Valiant is optional and may be null; ExecutionType treats a missing valiant like a
		/// dummy one.
		/// </summary>
		[Attribute(8, IsOptional = true)] public CapturedValiant Valiant { get; set; }
		/// <summary>
		/// CanSeal's declared default is false, and ExecutionType checks it only after the valiant.
		/// A null or dummy valiant gives Disappear even when CanSeal is true; otherwise true gives
		/// Seal and false gives Relase.
		/// </summary>
		[Attribute(9, DefaultValue = default(bool))] public bool CanSeal { get; set; }


		// Basic
		public CapturedValiantExecutionType     ExecutionType           => (Valiant == null || Valiant.IsDummy) ? CapturedValiantExecutionType.Disappear :
																			CanSeal            ? CapturedValiantExecutionType.Seal :
																			                     CapturedValiantExecutionType.Relase;

		// BuiltIn(Reflection)
		public override JobType Discriminator => JobType.Capturing;

		// computed property
	}

	public partial class JobCapturing
	{
		/// <summary>
		/// The factory lambda in the registration calls this constructor, so every slot starts
		/// unset.
		/// </summary>
		public JobCapturing()
		{
		}

		public JobCapturing(int originalId,
				  DateTimeOffset startDate,
				  DateTimeOffset finishDate,
				  DateTimeOffset? originalFinishDate,
				  JobCancelType? cancelTypeInternal,
				  bool? canHelpRequest,
				  AllianceHelpInfo helpInfo,
				  GlobalPosition cityPosition,
				  CapturedValiant valiant,
				  bool canSeal)
		{
			OriginalId = originalId;
			StartDate = startDate;
			FinishDate = finishDate;
			OriginalFinishDate = originalFinishDate;
			CancelTypeInternal = cancelTypeInternal;
			CanHelpRequest = canHelpRequest;
			HelpInfo = helpInfo;
			CityPosition = cityPosition;
			Valiant = valiant;
			CanSeal = canSeal;
		}
	}

	public partial class JobCapturing : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
	{
		/// <summary>
		/// Each entry pairs a type and serialized name with the slot index that Get, Set, GetNumber
		/// and SetNumber switch on. The true flag is set on slots 0, 4, 5 and 9, exactly the ones
		/// the numeric accessors handle. A new field needs an entry here and a case in each
		/// accessor.
		/// </summary>
		static JobCapturing()
		{
			GeneratedCommon.Reflection.TypeRepository.Register(typeof(JobCapturing), new GeneratedCommon.Reflection.MergedChildTypeInfo(typeof(JobCapturing), new[]
			{
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "id", 0, true),
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(DateTimeOffset), "start_date", 1, false),
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(DateTimeOffset), "finish_date", 2, false),
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(DateTimeOffset?), "original_finish_date", 3, false),
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(JobCancelType?), "cancel_type", 4, true),
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(bool?), "can_help_request", 5, true),
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(AllianceHelpInfo), "help_info", 6, false),
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(GlobalPosition), "city_position", 7, false),
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(CapturedValiant), "valiant", 8, false),
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(bool), "can_seal", 9, true),
			}, 160719457, () => new JobCapturing(), 13, null));
		}

		/// <summary>
		/// Any index outside 0 to 9 returns null, the same as an empty nullable slot, so the two
		/// cannot be told apart.
		/// </summary>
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
				case 7: return CityPosition;
				case 8: return Valiant;
				case 9: return CanSeal;
				default: return null;
			}
		}

		/// <summary>
		/// The enum is cast to int? before it becomes a Number; indexes other than 0, 4, 5 and 9
		/// return the default Number.
		/// </summary>
		GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0: return OriginalId;
				case 4: return (int?)CancelTypeInternal;
				case 5: return CanHelpRequest;
				case 9: return CanSeal;
				default: return default(GeneratedCommon.Serialization.Number);
			}
		}

		/// <summary>
		/// Unknown indexes are ignored. Each cast unboxes, so null or a differently boxed type in
		/// slot 0, 1, 2 or 9 throws.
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
				case 7: CityPosition = (GlobalPosition)value; break;
				case 8: Valiant = (CapturedValiant)value; break;
				case 9: CanSeal = (bool)value; break;
			}
		}

		void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
		{
			switch (index)
			{
				case 0: OriginalId = value; break;
				case 4: CancelTypeInternal = (JobCancelType?)(int?)value; break;
				case 5: CanHelpRequest = value; break;
				case 9: CanSeal = value; break;
			}
		}
		// Loader, Dependency
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;

			// A valiant assigned later, through the property or Set(8, ...), is not wired up
			// unless SetRepository runs again.
			if (Valiant != null)
				Valiant.SetRepository(repository);
		}

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;

			if (Valiant != null)
				Valiant.SetRepository(repository);
		}
	}
}
