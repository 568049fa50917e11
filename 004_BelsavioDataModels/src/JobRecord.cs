/*
 * Two concrete job records: soldier creation, which carries one Soldier, and building, which
 * carries a place, a building master id, a grade and a deletion flag. Both put the shared job
 * fields at record indices 0–6: id, start and finish dates, original finish date, cancel type,
 * help request flag and help info. Each then appends its own fields after them. The index order in
 * Get, in Set and in the registered field list must stay aligned. Nested objects passed to the
 * constructors go through DeepClone when they are non-null.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels {


	public class JobSoldierCreation : Job, IJobSoldier, IIdentifiable, IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository> {

		/// <summary>
		/// Exposes the single Soldier as a one-element sequence; a null Soldier still gives one
		/// null entry.
		/// </summary>
		System.Collections.Generic.IEnumerable<Soldier> IJobSoldier.Soldiers { get { return new[] { Soldier }; } }

		public override JobType Discriminator { get { return JobType.SoldierCreation; } }
		public Soldier Soldier {
			get;
			set;
		}

		public JobSoldierCreation() { }
		public JobSoldierCreation(int originalId, DateTimeOffset startDate, DateTimeOffset finishDate, DateTimeOffset? originalFinishDate, JobCancelType? cancelTypeInternal, bool? canHelpRequest, AllianceHelpInfo helpInfo, Soldier soldier) {
			OriginalId = originalId;
			StartDate = startDate;
			FinishDate = finishDate;
			OriginalFinishDate = originalFinishDate;
			CancelTypeInternal = cancelTypeInternal;
			CanHelpRequest = canHelpRequest;
			if (helpInfo != null) HelpInfo = helpInfo.DeepClone();
			if (soldier != null) this.Soldier = soldier.DeepClone();
		}
		/// <summary>
		/// Copying routes through the full constructor, so HelpInfo and Soldier of the source also
		/// pass through DeepClone.
		/// </summary>
		public JobSoldierCreation(JobSoldierCreation x) : this(x.OriginalId, x.StartDate, x.FinishDate, x.OriginalFinishDate, x.CancelTypeInternal, x.CanHelpRequest, x.HelpInfo, x.Soldier) {
		}
		static JobSoldierCreation() {
			TypeRepository.Register(typeof(JobSoldierCreation), new MergedChildTypeInfo(typeof(JobSoldierCreation), new[]{new RecordFieldInfo(typeof(int), "id", 0),new RecordFieldInfo(typeof(DateTimeOffset), "start_date", 1),new RecordFieldInfo(typeof(DateTimeOffset), "finish_date", 2),new RecordFieldInfo(typeof(DateTimeOffset?), "original_finish_date", 3),new RecordFieldInfo(typeof(JobCancelType?), "cancel_type", 4),new RecordFieldInfo(typeof(bool?), "can_help_request", 5),new RecordFieldInfo(typeof(AllianceHelpInfo), "help_info", 6),new RecordFieldInfo(typeof(Soldier), "soldier", 7)}, 0x093A4721, New, 5, null));
		}

		/// <summary>
		/// The new modifier hides a static New on Job; this is the factory handed to the
		/// registration above.
		/// </summary>
		private static new JobSoldierCreation New() {
			return new JobSoldierCreation();
		}

		object IRecordAccessor.Get(int index) {
			switch (index) {
				case 0: return this.OriginalId;
				case 1: return this.StartDate;
				case 2: return this.FinishDate;
				case 3: return this.OriginalFinishDate;
				case 4: return this.CancelTypeInternal;
				case 5: return this.CanHelpRequest;
				case 6: return this.HelpInfo;
				case 7: return this.Soldier;
			} 
			// Indices outside 0–7 return null rather than throwing.
			return null;
		}
		/// <summary>
		/// Each value must already be boxed as the field's type: unboxing a boxed long into the int
		/// id throws InvalidCastException. Unknown indices are ignored.
		/// </summary>
		void IRecordAccessor.Set(int index, object value) {
			switch (index) {
				case 0: this.OriginalId = (int)value; break;
				case 1: this.StartDate = (DateTimeOffset)value; break;
				case 2: this.FinishDate = (DateTimeOffset)value; break;
				case 3: this.OriginalFinishDate = (DateTimeOffset?)value; break;
				case 4: this.CancelTypeInternal = (JobCancelType?)value; break;
				case 5: this.CanHelpRequest = (bool?)value; break;
				case 6: this.HelpInfo = (AllianceHelpInfo)value; break;
				case 7: this.Soldier = (Soldier)value; break;
			} 
		}

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
			base._masters = repository;
			// Soldier receives the repository only if it was assigned before this call; a Soldier
			// set afterwards has none until SetRepository runs again.
			if (this.Soldier != null) this.Soldier.SetRepository(repository);
		}

		void IDependent<SyncRepository>.SetRepository(SyncRepository repository) {
			base._inventories = repository;
			// The sync repository is forwarded the same way and follows the same ordering rule.
			if (this.Soldier != null) this.Soldier.SetRepository(repository);
		}
	}

	public class JobBuilding : Job, IJobBuilding, IRecordAccessor, IDependent<MasterRepository> {

		public override JobType Discriminator { get { return JobType.Building; } }
		public int PlaceId {
			get;
			set;
		}
		public bool? IsDeleting {
			get;
			set;
		}
		public int BuildingMasterId {
			get;
			set;
		}
		public int Grade {
			get;
			set;
		}

		public JobBuilding() { }
		public JobBuilding(int originalId, DateTimeOffset startDate, DateTimeOffset finishDate, DateTimeOffset? originalFinishDate, JobCancelType? cancelTypeInternal, bool? canHelpRequest, AllianceHelpInfo helpInfo, int placeId, bool? isDeleting, int buildingMasterId, int grade) {
			OriginalId = originalId;
			StartDate = startDate;
			FinishDate = finishDate;
			OriginalFinishDate = originalFinishDate;
			CancelTypeInternal = cancelTypeInternal;
			CanHelpRequest = canHelpRequest;
			if (helpInfo != null) HelpInfo = helpInfo.DeepClone();
			PlaceId = placeId;
			IsDeleting = isDeleting;
			BuildingMasterId = buildingMasterId;
			Grade = grade;
		}
		public JobBuilding(JobBuilding x) : this(x.OriginalId, x.StartDate, x.FinishDate, x.OriginalFinishDate, x.CancelTypeInternal, x.CanHelpRequest, x.HelpInfo, x.PlaceId, x.IsDeleting, x.BuildingMasterId, x.Grade) {
		}
		static JobBuilding() {
			// Indices 7–10 continue after the shared job fields, so adding a field means extending
			// this list, Get and Set together.
			TypeRepository.Register(typeof(JobBuilding), new MergedChildTypeInfo(typeof(JobBuilding), new[]{new RecordFieldInfo(typeof(int), "id", 0),new RecordFieldInfo(typeof(DateTimeOffset), "start_date", 1),new RecordFieldInfo(typeof(DateTimeOffset), "finish_date", 2),new RecordFieldInfo(typeof(DateTimeOffset?), "original_finish_date", 3),new RecordFieldInfo(typeof(JobCancelType?), "cancel_type", 4),new RecordFieldInfo(typeof(bool?), "can_help_request", 5),new RecordFieldInfo(typeof(AllianceHelpInfo), "help_info", 6),new RecordFieldInfo(typeof(int), "place_id", 7),new RecordFieldInfo(typeof(bool?), "is_deleting", 8),new RecordFieldInfo(typeof(int), "building_master_id", 9),new RecordFieldInfo(typeof(int), "grade", 10)}, 0x11957B78, New, 4, null));
		}

		private static new JobBuilding New() {
			return new JobBuilding();
		}

		object IRecordAccessor.Get(int index) {
			switch (index) {
				case 0: return this.OriginalId;
				case 1: return this.StartDate;
				case 2: return this.FinishDate;
				case 3: return this.OriginalFinishDate;
				case 4: return this.CancelTypeInternal;
				case 5: return this.CanHelpRequest;
				case 6: return this.HelpInfo;
				case 7: return this.PlaceId;
				case 8: return this.IsDeleting;
				case 9: return this.BuildingMasterId;
				case 10: return this.Grade;
			} 
			return null;
		}
		/// <summary>
		/// Indices 7–10 write the building fields; a null value for PlaceId, BuildingMasterId or
		/// Grade throws, since those are non-nullable ints.
		/// </summary>
		void IRecordAccessor.Set(int index, object value) {
			switch (index) {
				case 0: this.OriginalId = (int)value; break;
				case 1: this.StartDate = (DateTimeOffset)value; break;
				case 2: this.FinishDate = (DateTimeOffset)value; break;
				case 3: this.OriginalFinishDate = (DateTimeOffset?)value; break;
				case 4: this.CancelTypeInternal = (JobCancelType?)value; break;
				case 5: this.CanHelpRequest = (bool?)value; break;
				case 6: this.HelpInfo = (AllianceHelpInfo)value; break;
				case 7: this.PlaceId = (int)value; break;
				case 8: this.IsDeleting = (bool?)value; break;
				case 9: this.BuildingMasterId = (int)value; break;
				case 10: this.Grade = (int)value; break;
			} 
		}

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
			// Only the master repository is taken here, and BuildingMaster below depends on it.
			base._masters = repository;
		}

		
		/// <summary>
		/// Looks up the building master by BuildingMasterId and throws NullReferenceException if
		/// SetRepository has not run.
		/// </summary>
		public BuildingMaster BuildingMaster { get { return _masters.GetBuilding(BuildingMasterId); } }
	}

}
