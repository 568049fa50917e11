/*
 * A drama trigger record for a finished job, identified by job type with an optional march type
 * and value, alongside the conditions inherited from DramaTrigger. The static constructor
 * registers its fields by name and index with TypeRepository. The generic and numeric accessors
 * read and write the properties through those same indices, so the registration and the switches
 * must be changed together.
 */
using System;

using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public class DramaTriggerJobFinished : DramaTrigger, IEquatable<DramaTriggerJobFinished>, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
	{
		/// <summary>
		/// Equality ignores Conditions: two triggers with the same job type, march type and value
		/// are equal even with different conditions.
		/// </summary>
		public bool Equals(DramaTriggerJobFinished other)
			=> JobType == other.JobType
			&& MarchType == other.MarchType
			&& Value == other.Value;

		public override DramaTriggerType Discriminator => DramaTriggerType.JobFinished;

		public int JobType { get; set; }

		public MarchType? MarchType { get; set; }

		public int? Value { get; set; }

		public DramaTriggerJobFinished() { }

		public DramaTriggerJobFinished(DramaTriggerCondition[] conditions, int jobType, MarchType? marchType, int? value)
		{
			Conditions = conditions;
			JobType = jobType;
			MarchType = marchType;
			Value = value;
		}

		#region Reflection

		static DramaTriggerJobFinished()
		{
			TypeRepository.Register(
				typeof(DramaTriggerJobFinished),
				new MergedChildTypeInfo(
					typeof(DramaTriggerJobFinished),
					new RecordFieldInfo[]
					{
						new RecordFieldInfo(typeof(DramaTriggerCondition[]), "conditions", 0, false),
						new RecordFieldInfo(typeof(int), "job_type", 1, true),
						new RecordFieldInfo(typeof(MarchType?), "march_type", 2, true),
						new RecordFieldInfo(typeof(int?), "value", 3, true)
					},
					-1672578541,
					() => new DramaTriggerJobFinished(),
					5
				)
			);
		}

		/// <summary>
		/// Index 0 holds the conditions array and 1 to 3 the properties, matching the registered
		/// field indices; any other index yields null.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				default: return null;
				case 0: return Conditions;
				case 1: return JobType;
				case 2: return MarchType;
				case 3: return Value;
			}
		}

		/// <summary>
		/// Conditions has no numeric form, so index 0 falls to default(Number).
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				default: return default(Number);
				case 1: return (Number)JobType;
				// Going through int? keeps a missing march type null instead of forcing a number.
				case 2: return (Number)(int?)MarchType;
				case 3: return (Number)Value;
			}
		}

		/// <summary>
		/// Unknown indices are ignored; a value of the wrong type for its index throws
		/// InvalidCastException from the cast.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Conditions = (DramaTriggerCondition[])value; break;
				case 1: JobType = (int)value; break;
				case 2: MarchType = (MarchType?)value; break;
				case 3: Value = (int?)value; break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				case 1: JobType = (int)value; break;
				case 2: MarchType = (MarchType?)(int?)value; break;
				case 3: Value = (int?)value; break;
			}
		}

		/// <summary>
		/// Stores the repository in the inherited _masters field, then passes it on to the
		/// conditions array when one is present.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;

			if (Conditions != null)
				Conditions.SetRepository(repository);
		}
		#endregion
	}
}
