/*
 * Carries a birth date as separate year, month and day integers, readable and writable by index
 * through IRecordAccessor. It is registered with TypeRepository in that field order.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class SetBirthDateRequest
		: IRecordAccessor
		
	{
		public int Year { get; set; }
		public int Month { get; set; }
		public int Day { get; set; }

		public SetBirthDateRequest()
		{
		}

		/// <summary>
		/// The values are stored as given, with no range check. For example, (2000, 13, 40) is kept
		/// unchanged.
		/// </summary>
		public SetBirthDateRequest(int year, int month, int day)
		{
			Year = year;
			Month = month;
			Day = day;
		}

		public SetBirthDateRequest(SetBirthDateRequest x)
			: this(x.Year, x.Month, x.Day)
		{
		}
		
		static SetBirthDateRequest()
		{
			// Indexes 0, 1 and 2 map to year, month and day, the same order used by Get and Set.
			TypeRepository.Register(typeof(SetBirthDateRequest), new ComplexTypeInfo(typeof(SetBirthDateRequest), new[]
			{
				new RecordFieldInfo(typeof(int), "year", 0),
				new RecordFieldInfo(typeof(int), "month", 1),
				new RecordFieldInfo(typeof(int), "day", 2),
			}, 399681950, New, null));
		}

		private static SetBirthDateRequest New()
		{
			return new SetBirthDateRequest();
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0:
					// Each value is boxed on return, and any index above 2 falls through to null.
					return Year;
				case 1:
					return Month;
				case 2:
					return Day;
			}
			
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					// Each case must receive a boxed int. A null value throws
					// NullReferenceException during unboxing.
					Year = (int)value;
					break;
				case 1:
					Month = (int)value;
					break;
				case 2:
					Day = (int)value;
					break;
			}
		}


	}
}
