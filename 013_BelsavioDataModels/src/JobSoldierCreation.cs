/*
 * Holds one soldier-creation job, which carries a single Soldier record. It exposes that soldier
 * to IJobSoldier users as a one-item sequence and passes both injected repositories down to it.
 * The registration and the index switches share an eight-field numbering. The soldier, at index 7,
 * is an object field, so the numeric switches stop at the shared job fields.
 */
using System;
using System.Collections.Generic;
using GeneratedCommon.Serialization;
using System.Runtime.CompilerServices;

using WelneLio.Inventories;
using GeneratedCommon.Dependency;

using GeneratedCommon.Reflection;
using GeneratedCommon;

namespace Belsavio.DataModels
{
	public class JobSoldierCreation : Job, IJobSoldier, IIdentifiable, IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
	{
			/// <summary>
			/// Builds a new one-element array on each read; a null Soldier yields a sequence
			/// holding one null, not an empty one.
			/// </summary>
			IEnumerable<Soldier> IJobSoldier.Soldiers
				=> new[] { Soldier };

			public override JobType Discriminator => JobType.SoldierCreation;

			/// <summary>
			/// Child record that receives both repositories; set it before SetRepository runs, or
			/// it keeps none.
			/// </summary>
			public Soldier Soldier { get; set; }

			public JobSoldierCreation()
			{
			}

			public JobSoldierCreation(int originalId, DateTimeOffset startDate, DateTimeOffset finishDate, DateTimeOffset? originalFinishDate, JobCancelType? cancelTypeInternal, bool? canHelpRequest, AllianceHelpInfo helpInfo, Soldier soldier)
			{
				OriginalId = originalId;
				StartDate = startDate;
				FinishDate = finishDate;
				OriginalFinishDate = originalFinishDate;
				CancelTypeInternal = cancelTypeInternal;
				CanHelpRequest = canHelpRequest;
				HelpInfo = helpInfo;
				Soldier = soldier;
			}

			static JobSoldierCreation()
			{
				// Only indices 0, 4 and 5 carry the numeric flag, matching the three cases in
				// GetNumber and SetNumber.
				TypeRepository.Register(typeof(JobSoldierCreation), new MergedChildTypeInfo(
					typeof(JobSoldierCreation),
					new[]
					{
						new RecordFieldInfo(typeof(int), "id", 0, true),
						new RecordFieldInfo(typeof(DateTimeOffset), "start_date", 1, false),
						new RecordFieldInfo(typeof(DateTimeOffset), "finish_date", 2, false),
						new RecordFieldInfo(typeof(DateTimeOffset?), "original_finish_date", 3, false),
						new RecordFieldInfo(typeof(JobCancelType?), "cancel_type", 4, true),
						new RecordFieldInfo(typeof(bool?), "can_help_request", 5, true),
						new RecordFieldInfo(typeof(AllianceHelpInfo), "help_info", 6, false),
						new RecordFieldInfo(typeof(Soldier), "soldier", 7, false),
					},
					373824990,
					() => new JobSoldierCreation(),
					5,
					(Func<object, IRecordAccessor>)null));
			}

			object IRecordAccessor.Get(int index)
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
					case 7: return Soldier;
					default: return null;
				}
			}

			/// <summary>
			/// Index 7 is not numeric, so asking for the soldier here returns default(Number).
			/// </summary>
			Number IRecordNumberAccessor.GetNumber(int index)
			{
				switch (index)
				{
					case 0: return (Number)OriginalId;
					case 4: return (Number)(int?)CancelTypeInternal;
					case 5: return (Number)CanHelpRequest;
					default: return default(Number);
				}
			}

			/// <summary>
			/// Unknown indices are ignored, and a value of the wrong type throws on the cast. Index
			/// 7 accepts null, which later makes the repository calls skip the soldier.
			/// </summary>
			void IRecordAccessor.Set(int index, object value)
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
					case 7: Soldier = (Soldier)value; break;
				}
			}

			void IRecordNumberAccessor.SetNumber(int index, Number value)
			{
				switch (index)
				{
					case 0: OriginalId = (int)value; break;
					case 4: CancelTypeInternal = (JobCancelType?)(int?)value; break;
					case 5: CanHelpRequest = (bool?)value; break;
				}
			}

			void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
			{
				// The base field is set even when Soldier is null, so a soldier assigned later
				// misses this repository.
				_inventories = repository;
				if (Soldier != null) DependentExtensions.SetRepository<SyncRepository>(Soldier, repository);
			}

			void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
			{
				_masters = repository;
				if (Soldier != null) DependentExtensions.SetRepository<MasterRepository>(Soldier, repository);
			}
	}
}
