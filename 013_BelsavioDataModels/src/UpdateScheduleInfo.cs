/*
 * Wraps the array of event update schedules filled by the record layer and lets callers filter it
 * by schedule type.
 */
namespace Belsavio.DataModels
{
	using System.Collections.Generic;
	using System.Linq;
	using GeneratedCommon.Reflection;
	using GeneratedCommon.Serialization;

	public class UpdateScheduleInfo : IRecordAccessor, IRecordNumberAccessor
	{
		/// <summary>
		/// Filtering is deferred. Where captures the array present at this call, so a later
		/// replacement of EventUpdateSchedules is not seen, but changes to its elements are. A null
		/// array throws here, and a null element throws only when the result is enumerated.
		/// </summary>
		public IEnumerable<UpdateSchedule> GetEventUpdateSchedulesBy(UpdateScheduleType type)
		{
			return EventUpdateSchedules.Where(x => x.Discriminator == type);
		}

		public UpdateSchedule[] EventUpdateSchedules { get; set; }

		public UpdateScheduleInfo()
		{
		}

		public UpdateScheduleInfo(UpdateSchedule[] eventUpdateSchedules)
		{
			EventUpdateSchedules = eventUpdateSchedules;
		}

		static UpdateScheduleInfo()
		{
			TypeRepository.Register(typeof(UpdateScheduleInfo), new ComplexTypeInfo(
				typeof(UpdateScheduleInfo),
				new RecordFieldInfo[] {
					new RecordFieldInfo(typeof(UpdateSchedule[]), "event_update_schedules", 0, false),
				},
				1708332891,
				() => new UpdateScheduleInfo(),
				null));
		}

		object IRecordAccessor.Get(int index)
		{
			if (index == 0) {
				return EventUpdateSchedules;
			}
			return null;
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
			return default(Number);
		}

		/// <summary>
		/// Only index 0 exists, and the value must be an UpdateSchedule[] or null.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			if (index != 0) {
				return;
			}
			EventUpdateSchedules = (UpdateSchedule[])value;
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
		}
	}
}
