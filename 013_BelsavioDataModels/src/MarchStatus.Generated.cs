/*
 * Summarises a march as a standalone record: owner, start and finish times, origin and destination
 * positions, march type and destination details. The static constructor registers an eight-field
 * ComplexTypeInfo layout with TypeRepository, which the explicit accessors follow index by index.
 * The two SetRepository methods keep the repositories in protected fields and forward them to
 * DestinationInfo when it is present.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Serialization;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
	public class JobMarchSummary : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
	{
		/// <summary>
		/// Holds the SyncRepository and MasterRepository handed in through the IDependent methods;
		/// both stay null until those methods run.
		/// </summary>
		protected SyncRepository _inventories;
		protected MasterRepository _masters;
		public Int32 OriginalId { get; set; }
		public Int32 UserId { get; set; }
		public DateTimeOffset StartDate { get; set; }
		public DateTimeOffset FinishDate { get; set; }
		public PositionIndex Origin { get; set; }
		public PositionIndex Destination { get; set; }
		public MarchType MarchType { get; set; }
		public FieldDestinationInfo DestinationInfo { get; set; }

		public JobMarchSummary()
		{
		}

		public JobMarchSummary(Int32 originalId, Int32 userId, DateTimeOffset startDate, DateTimeOffset finishDate, PositionIndex origin, PositionIndex destination, MarchType marchType, FieldDestinationInfo destinationInfo)
		{
			this.OriginalId = originalId;
			this.UserId = userId;
			this.StartDate = startDate;
			this.FinishDate = finishDate;
			this.Origin = origin;
			this.Destination = destination;
			this.MarchType = marchType;
			this.DestinationInfo = destinationInfo;
		}

		static JobMarchSummary()
		{
			// Unlike the job subtypes, this is not a merged child, so index 0 is named
			// original_id. The true flag marks the numeric fields: 0, 1, 4, 5 and 6.
			TypeRepository.Register(typeof(JobMarchSummary), new ComplexTypeInfo(typeof(JobMarchSummary), new RecordFieldInfo[] {
		new RecordFieldInfo(typeof(Int32), "original_id", 0, true),
		new RecordFieldInfo(typeof(Int32), "user_id", 1, true),
		new RecordFieldInfo(typeof(DateTimeOffset), "start_date", 2, false),
		new RecordFieldInfo(typeof(DateTimeOffset), "finish_date", 3, false),
		new RecordFieldInfo(typeof(PositionIndex), "origin", 4, true),
		new RecordFieldInfo(typeof(PositionIndex), "destination", 5, true),
		new RecordFieldInfo(typeof(MarchType), "march_type", 6, true),
		new RecordFieldInfo(typeof(FieldDestinationInfo), "destination_info", 7, false),
	}, -1108323661, () => new JobMarchSummary()));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0:
					return OriginalId;
				case 1:
					return UserId;
				case 2:
					return StartDate;
				case 3:
					return FinishDate;
				case 4:
					return Origin;
				case 5:
					return Destination;
				case 6:
					return MarchType;
				case 7:
					return DestinationInfo;
				default:
					return null;
			}
		}
		/// <summary>
		/// Positions and the march type are cast to Int32 for their numeric form, and SetNumber
		/// casts back through (Int32). The date fields and DestinationInfo fall to default(Number).
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0:
					return OriginalId;
				case 1:
					return UserId;
				case 4:
					return (Int32)Origin;
				case 5:
					return (Int32)Destination;
				case 6:
					return (Int32)MarchType;
				default:
					return default(Number);
			}
		}
		/// <summary>
		/// Object-based setter for all eight fields. Unboxing throws on a mismatched type or on
		/// null for the value-typed fields, and an unknown index leaves the record unchanged.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					OriginalId = (Int32)value;
					break;
				case 1:
					UserId = (Int32)value;
					break;
				case 2:
					StartDate = (DateTimeOffset)value;
					break;
				case 3:
					FinishDate = (DateTimeOffset)value;
					break;
				case 4:
					Origin = (PositionIndex)value;
					break;
				case 5:
					Destination = (PositionIndex)value;
					break;
				case 6:
					MarchType = (MarchType)value;
					break;
				case 7:
					DestinationInfo = (FieldDestinationInfo)value;
					break;
			}
		}
		/// <summary>
		/// Restores the numeric fields from a Number. Origin and Destination are rebuilt through an
		/// Int32 cast, so a Number read from Origin by GetNumber restores the same value.
		/// </summary>
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				case 0:
					OriginalId = (Int32)value;
					break;
				case 1:
					UserId = (Int32)value;
					break;
				case 4:
					Origin = (PositionIndex)(Int32)value;
					break;
				case 5:
					Destination = (PositionIndex)(Int32)value;
					break;
				case 6:
					MarchType = (MarchType)(Int32)value;
					break;
			}
		}
		/// <summary>
		/// Forwards the repository only to a DestinationInfo that is already set; if
		/// DestinationInfo is replaced later, this method must run again for the new object to be
		/// wired.
		/// </summary>
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if (DestinationInfo != null) DependentExtensions.SetRepository<SyncRepository>(DestinationInfo, repository);
		}
		/// <summary>
		/// Read-only access inside the class to the master repository stored by SetRepository.
		/// </summary>
		private MasterRepository MasterRepository => _masters;
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (DestinationInfo != null) DependentExtensions.SetRepository<MasterRepository>(DestinationInfo, repository);
		}
	}
}
