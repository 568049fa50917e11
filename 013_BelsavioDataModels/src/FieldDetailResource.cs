/*
 * Models a resource tile on the field: a master id, a resource amount and an optional job, with
 * display name and grade read from the field-resource master. Both the expiry and the IFieldJob
 * view come from Job. Expiry is the job's expiration when Job implements IExpiration, otherwise
 * Eternal, and the job collection is shown to IFieldJob only while enabled. Each repository setter
 * stores its repository and forwards it to Job when one is set.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public class FieldDetailResource : FieldDetail, IFieldResource, IFieldJob, IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
	{
		/// <summary>
		/// If Job is null or not an IExpiration, the cast gives null and the tile never expires.
		/// </summary>
		override protected DateTimeOffset GetExpiredDate() => (Job as IExpiration)?.ExpiredDate ?? ExpirationExtensions.Eternal;

		/// <summary>
		/// Null when Job is missing or is a different kind of Job.
		/// </summary>
		public JobCollection JobCollection => Job as JobCollection;

		/// <summary>
		/// Both display values become null when the master lookup finds nothing.
		/// </summary>
		override public int? DisplayGrade => FieldResourceMaster?.Level;
		override public string DisplayName => FieldResourceMaster?.Name;

		bool IFieldJob.IsBarriered => false;
		bool? IFieldJob.IsVictory => null;
		/// <summary>
		/// A missing or disabled collection shows as null, which HasAnyEnabledJob counts as no job.
		/// </summary>
		JobCollection IFieldJob.JobCollection => JobCollection?.IsEnabled == true ? JobCollection : null;

		public int MasterId { get; set; }
		public ParameterIndexedValue Resource { get; set; }
		public Job Job { get; set; }
		public override FieldDetailType Discriminator => FieldDetailType.Resource;

		public FieldResourceMaster FieldResourceMaster => MasterRepository.GetFieldResource(MasterId);

		public FieldDetailResource() { }
		public FieldDetailResource(PositionIndex position, int masterId, ParameterIndexedValue resource, Job job)
		{
			Position = position;
			MasterId = masterId;
			Resource = resource;
			Job = job;
		}


		#region Record Implements

		static FieldDetailResource()
		{
			// Only position and master id are flagged numeric, matching the GetNumber/SetNumber
			// cases; resource and job go through Get/Set.
			TypeRepository.Register(typeof(FieldDetailResource), new MergedChildTypeInfo(typeof(FieldDetailResource), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(PositionIndex), "position", 0, true),
				new RecordFieldInfo(typeof(int), "master_id", 1, true),
				new RecordFieldInfo(typeof(ParameterIndexedValue), "resource", 2),
				new RecordFieldInfo(typeof(Job), "job", 3),
			}, 1424025575, () => new FieldDetailResource(), revision: 2));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Position;
				case 1: return MasterId;
				case 2: return Resource;
				case 3: return Job;
				default: return null;
			}
		}
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0: return (int)Position;
				case 1: return MasterId;
				default: return default(Number);
			}
		}
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Position = (PositionIndex)value; break;
				case 1: MasterId = (int)value; break;
				case 2: Resource = (ParameterIndexedValue)value; break;
				case 3: Job = (Job)value; break;
				default: break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				case 0: Position = (PositionIndex)(int)value; break;
				case 1: MasterId = (int)value; break;
				default: break;
			}
		}

		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;

			// Job receives both repositories, each from its own setter, and a null Job is skipped.
			if (Job != null) Job.SetRepository(repository);
		}
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;

			if (Job != null) Job.SetRepository(repository);
		}
		#endregion Record Implements
	}
}
