/*
 * Records the trace left on a field position after a war: the victor, an occupancy end, and a
 * start and end window. Remaining time and progress both run toward OccupancyEndDate, while expiry
 * uses EndDate, so the countdown shown and the record's lifetime follow separate deadlines. Five
 * record fields are registered, with only position numeric. Both repository setters store their
 * repository and forward it to Victor when present.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public class FieldDetailWarTrace : FieldDetail, IFieldDetailTrace, IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
	{
		/// <summary>
		/// Lifetime ends at EndDate, not at the occupancy deadline used below.
		/// </summary>
		override protected DateTimeOffset GetExpiredDate() => EndDate;

		override public TimeSpan RemainderTime
		{
			get
			{
				var remainderTime = OccupancyEndDate - SyncTime.CurrentServerTime;
				// Clamps a passed occupancy deadline to zero rather than returning a negative
				// span.
				return remainderTime.Ticks <= 0 ? TimeSpan.Zero : remainderTime;
			}
		}
		/// <summary>
		/// Progress runs from StartDate to OccupancyEndDate; a trace halfway between them gives 0.5
		/// if Normalize is linear.
		/// </summary>
		public float Progress => MyMath.Normalize(SyncTime.CurrentServerTime, StartDate, OccupancyEndDate);

		public UserOutline Victor { get; set; }
		public DateTimeOffset OccupancyEndDate { get; set; }
		public DateTimeOffset StartDate { get; set; }
		public DateTimeOffset EndDate { get; set; }
		public override FieldDetailType Discriminator => FieldDetailType.WarTrace;

		public FieldDetailWarTrace() { }
		public FieldDetailWarTrace(PositionIndex position, UserOutline victor, DateTimeOffset occupancyEndDate, DateTimeOffset startDate, DateTimeOffset endDate)
		{
			Position = position;
			Victor = victor;
			OccupancyEndDate = occupancyEndDate;
			StartDate = startDate;
			EndDate = endDate;
		}


		#region Record Implements

		static FieldDetailWarTrace()
		{
			// Position is the only field flagged numeric, which is why GetNumber/SetNumber handle
			// index 0 alone.
			TypeRepository.Register(typeof(FieldDetailWarTrace), new MergedChildTypeInfo(typeof(FieldDetailWarTrace), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(PositionIndex), "position", 0, true),
				new RecordFieldInfo(typeof(UserOutline), "victor", 1),
				new RecordFieldInfo(typeof(DateTimeOffset), "occupancy_end_date", 2),
				new RecordFieldInfo(typeof(DateTimeOffset), "start_date", 3),
				new RecordFieldInfo(typeof(DateTimeOffset), "end_date", 4),
			}, -1670451033, () => new FieldDetailWarTrace(), revision: 11));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Position;
				case 1: return Victor;
				case 2: return OccupancyEndDate;
				case 3: return StartDate;
				case 4: return EndDate;
				default: return null;
			}
		}
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0: return (int)Position;
				default: return default(Number);
			}
		}
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Position = (PositionIndex)value; break;
				case 1: Victor = (UserOutline)value; break;
				case 2: OccupancyEndDate = (DateTimeOffset)value; break;
				case 3: StartDate = (DateTimeOffset)value; break;
				case 4: EndDate = (DateTimeOffset)value; break;
				default: break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				case 0: Position = (PositionIndex)(int)value; break;
				default: break;
			}
		}

		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;

			// A null Victor is skipped, so one assigned later gets no repository unless this runs
			// again.
			if (Victor != null) Victor.SetRepository(repository);
		}
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;

			if (Victor != null) Victor.SetRepository(repository);
		}
		#endregion Record Implements
	}
}
