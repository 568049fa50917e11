/*
 * A war-event update schedule that expires one second after its start instead of the base two
 * minutes. It registers itself as a child type with its own start_date entry at index 0.
 */
namespace Belsavio.DataModels
{
	using System;
	using GeneratedCommon.Dependency;
	using GeneratedCommon.Reflection;
	using GeneratedCommon.Serialization;

	public class UpdateScheduleWarEvent : UpdateSchedule, IExpiration, IRecordAccessor, IRecordNumberAccessor
	{
		/// <summary>
		/// StartDate plus one second; because IExpiration is re-implemented here, readers going
		/// through the interface see this value for war events and not the base one.
		/// </summary>
		DateTimeOffset IExpiration.ExpiredDate
		{
			get { return StartDate + TimeSpan.FromSeconds(1); }
		}

		public override UpdateScheduleType Discriminator { get { return UpdateScheduleType.WarEvent; } }

		public UpdateScheduleWarEvent()
		{
		}

		public UpdateScheduleWarEvent(DateTimeOffset startDate)
		{
			StartDate = startDate;
		}

		static UpdateScheduleWarEvent()
		{
			TypeRepository.Register(typeof(UpdateScheduleWarEvent), new MergedChildTypeInfo(
				typeof(UpdateScheduleWarEvent),
				new RecordFieldInfo[] {
					new RecordFieldInfo(typeof(DateTimeOffset), "start_date", 0, false),
				},
				827134698,
				() => new UpdateScheduleWarEvent(),
				2,
				null));
		}

		/// <summary>
		/// These re-implemented accessors mirror the base: only index 0, StartDate, can be read and
		/// written, and numeric access does nothing.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			if (index == 0) {
				return StartDate;
			}
			return null;
		}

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
