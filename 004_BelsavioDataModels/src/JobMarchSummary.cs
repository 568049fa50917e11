/*
 * Holds a summary of one march: the user, the start and finish times, the origin and destination
 * positions, the march type and optional destination details. It registers eight fields as a plain
 * complex type and exposes them by index through IRecordAccessor. Through IDependent it also
 * accepts a master repository and a sync repository, keeps each in a protected field and forwards
 * each to DestinationInfo. Set DestinationInfo before the repositories, because assigning it later
 * does not pass either repository down.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
	public class JobMarchSummary : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
	{
		/// <summary>
		/// Stays null until the master-repository SetRepository below runs.
		/// </summary>
		protected MasterRepository _masters;
		/// <summary>
		/// Stays null until the sync-repository SetRepository below runs.
		/// </summary>
		protected SyncRepository _inventories;
		public PositionIndex Destination { get; set; }
		public FieldDestinationInfo DestinationInfo { get; set; }
		public DateTimeOffset FinishDate { get; set; }
		public Int32 OriginalId { get; set; }
		public PositionIndex Origin { get; set; }
		public DateTimeOffset StartDate { get; set; }
		public Int32 UserId { get; set; }
		public MarchType MarchType { get; set; }

		public JobMarchSummary()
		{
		}

		/// <summary>
		/// destinationInfo is deep-cloned, so later edits the caller makes to it do not reach this
		/// summary. Origin and destination are assigned as given.
		/// </summary>
		public JobMarchSummary(Int32 originalId, Int32 userId, DateTimeOffset startDate, DateTimeOffset finishDate, PositionIndex origin, PositionIndex destination, MarchType marchType, FieldDestinationInfo destinationInfo)
		{
			OriginalId = originalId;
			UserId = userId;
			StartDate = startDate;
			FinishDate = finishDate;
			Origin = origin;
			Destination = destination;
			MarchType = marchType;
			if (destinationInfo != null)
				DestinationInfo = destinationInfo.DeepClone();
		}
		
		/// <summary>
		/// The copy runs through the field constructor, so its DestinationInfo is a separate deep
		/// clone.
		/// </summary>
		public JobMarchSummary(JobMarchSummary x) : this(x.OriginalId, x.UserId, x.StartDate, x.FinishDate, x.Origin, x.Destination, x.MarchType, x.DestinationInfo) { }

		static JobMarchSummary()
		{
			// The field indexes here are the same ones the Get and Set switches use. Renumbering
			// one side alone makes reads and writes hit the wrong property.
			TypeRepository.Register(typeof(JobMarchSummary), new ComplexTypeInfo(typeof(JobMarchSummary), new[] { new RecordFieldInfo(typeof(Int32), "original_id", 0), new RecordFieldInfo(typeof(Int32), "user_id", 1), new RecordFieldInfo(typeof(DateTimeOffset), "start_date", 2), new RecordFieldInfo(typeof(DateTimeOffset), "finish_date", 3), new RecordFieldInfo(typeof(PositionIndex), "origin", 4), new RecordFieldInfo(typeof(PositionIndex), "destination", 5), new RecordFieldInfo(typeof(MarchType), "march_type", 6), new RecordFieldInfo(typeof(FieldDestinationInfo), "destination_info", 7) }, -1515941919, () => new JobMarchSummary()));
		}

		private static JobMarchSummary New() { return new JobMarchSummary(); }

		object IRecordAccessor.Get(Int32 index)
		{
			switch (index)
			{
				case 0: { return OriginalId; }
				case 1: { return UserId; }
				case 2: { return StartDate; }
				case 3: { return FinishDate; }
				case 4: { return Origin; }
				case 5: { return Destination; }
				case 6: { return MarchType; }
				case 7: { return DestinationInfo; }
				// An index outside 0 to 7 returns null rather than throwing.
				default: { return null; }
			}
		}
		/// <summary>
		/// The value must already be the boxed property type. A null value for a value-type slot
		/// throws when unboxed, and unknown indexes do nothing.
		/// </summary>
		void IRecordAccessor.Set(Int32 index, object value)
		{
			switch (index)
			{
				case 0: { OriginalId = (Int32)value; return; }
				case 1: { UserId = (Int32)value; return; }
				case 2: { StartDate = (DateTimeOffset)value; return; }
				case 3: { FinishDate = (DateTimeOffset)value; return; }
				case 4: { Origin = (PositionIndex)value; return; }
				case 5: { Destination = (PositionIndex)value; return; }
				case 6: { MarchType = (MarchType)value; return; }
				case 7: { DestinationInfo = (FieldDestinationInfo)value; return; }
			}
		}
		
		/// <summary>
		/// Stores the master repository and pushes it down to DestinationInfo when one is present,
		/// so the nested object gets the same repository as this summary.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (DestinationInfo != null)
				DependentExtensions.SetRepository<MasterRepository>((object)DestinationInfo, repository);
		}
		/// <summary>
		/// Works like the master-repository overload, but for the sync repository, kept in
		/// _inventories.
		/// </summary>
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if (DestinationInfo != null)
				DependentExtensions.SetRepository<SyncRepository>((object)DestinationInfo, repository);
		}
	}
}
