/*
 * Models a scheduled update for an event, identified by a discriminator and a start date, and
 * reports when the schedule expires. New builds the war-event or ranking-event subclass. The
 * static constructor registers start_date as the only base field, together with both subclasses.
 */
namespace Belsavio.DataModels
{
	using System;
	using GeneratedCommon.Dependency;
	using GeneratedCommon.Reflection;
	using GeneratedCommon.Serialization;

	public abstract class UpdateSchedule : IExpiration, IRecordAccessor, IRecordNumberAccessor
	{
		/// <summary>
		/// Expires two minutes after StartDate. This member is an explicit implementation and not
		/// virtual, so a subclass that re-implements IExpiration, as the war event does, replaces
		/// this value when read through the interface.
		/// </summary>
		DateTimeOffset IExpiration.ExpiredDate
		{
			get { return StartDate + TimeSpan.FromSeconds(120); }
		}

		public virtual UpdateScheduleType Discriminator { get { return default(UpdateScheduleType); } }

		public DateTimeOffset StartDate { get; set; }

		public UpdateSchedule()
		{
		}

		public UpdateSchedule(DateTimeOffset startDate)
		{
			StartDate = startDate;
		}

		/// <summary>
		/// Anything other than WarEvent, including the default value, gives a ranking-event
		/// schedule.
		/// </summary>
		public static UpdateSchedule New(UpdateScheduleType disc)
		{
			switch (disc) {
				case UpdateScheduleType.WarEvent:
					return new UpdateScheduleWarEvent();
				default:
					return new UpdateScheduleRankingEvent();
			}
		}

		static UpdateSchedule()
		{
			TypeRepository.Register(typeof(UpdateSchedule), new MergedBaseTypeInfo(
				typeof(UpdateSchedule),
				new RecordFieldInfo[] {
					new RecordFieldInfo(typeof(DateTimeOffset), "start_date", 0, false),
				},
				503802508,
				new Type[] { typeof(UpdateScheduleRankingEvent), typeof(UpdateScheduleWarEvent) },
				null));
		}

		object IRecordAccessor.Get(int index)
		{
			if (index == 0) {
				return StartDate;
			}
			return null;
		}

		/// <summary>
		/// StartDate has no numeric form, so the number accessors return default and ignore writes.
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			return default(Number);
		}

		void IRecordAccessor.Set(int index, object value)
		{
			if (index != 0) {
				return;
			}
			StartDate = (DateTimeOffset)value;
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
		}
	}
}
