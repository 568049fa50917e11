/*
 * Carries a birth date as three separate ints for year, month and day. All three are flagged as
 * numbers when registered. Each slot 0 to 2 therefore works the same through Get and Set with
 * boxed ints and through GetNumber and SetNumber with Number values.
 */
using System;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using Guid = System.Guid;

namespace Belsavio.DataModels
{
	public struct SetBirthDateRequest :
		IRecordAccessor,
		IRecordNumberAccessor
	{
		public int Year { get; set; }
		public int Month { get; set; }
		public int Day { get; set; }
		public SetBirthDateRequest(int year, int month, int day)
		{
			// Values are stored as given; nothing here checks that they form a real date, so a
			// Month of 13 or a Day of 0 passes through unchanged.
			Year = year;
			Month = month;
			Day = day;
		}
		static SetBirthDateRequest()
		{
			TypeRepository.Register(typeof(SetBirthDateRequest), new ComplexTypeInfo(typeof(SetBirthDateRequest), new[] {
				new RecordFieldInfo(typeof(int), "year", 0, true),
				new RecordFieldInfo(typeof(int), "month", 1, true),
				new RecordFieldInfo(typeof(int), "day", 2, true),
			}, -1657160713, () => default(SetBirthDateRequest)));
		}
		object IRecordAccessor.Get(int index)
		{
			switch (index) {
			case 0: return Year;
			case 1: return Month;
			case 2: return Day;
			default: return null;
			}
		}
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index) {
			case 0: return Year;
			case 1: return Month;
			case 2: return Day;
			default: return default(Number);
			}
		}
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index) {
			case 0: Year = (int)value; break;
			case 1: Month = (int)value; break;
			case 2: Day = (int)value; break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index) {
			// The slot numbers here must stay in step with GetNumber and with the registered
			// order, so that slot 1 is always the month.
			case 0: Year = (int)value; break;
			case 1: Month = (int)value; break;
			case 2: Day = (int)value; break;
			}
		}
	}
}
