/*
 * Converts a time of day between the caller's local offset (LocalTimeOfDay) and a fixed UTC+9 form
 * (TimeOfDay), and finds when a UTC+9 time next occurs. Each conversion puts the time on a fixed
 * anchor date, passes through UTC and keeps only the clock fields, which drops any day rollover.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using GeneratedCommon;

namespace Belsavio.DataModels
{
    public struct LocalTimeOfDay
    {
        public int Hour { get; }
        public int Minute { get; }
        public int Second { get; }

        public LocalTimeOfDay(int hour, int minute, int second)
        {
            Hour = hour;
            Minute = minute;
            Second = second;
        }

        public TimeOfDay ToTimeOfDay(TimeSpan currentTimezoneOffset)
        {
            // Example: 08:30:00 at offset +1 is 07:30 UTC, and adding nine hours gives 16:30:00.
            var time = new DateTimeOffset(2000, 1, 1, Hour, Minute, Second, currentTimezoneOffset);
            var t = time.UtcDateTime + TimeOfDay.JSTOffset;
            return new TimeOfDay(t.Hour, t.Minute, t.Second);
        }

        public TimeOfDay ToTimeOfDay()
        {
            return ToTimeOfDay(DateTimeOffset.Now.Offset);
        }
    }

    public partial class TimeOfDay
    {
        internal static readonly TimeSpan JSTOffset = TimeSpan.FromHours(9);
        
        public DateTimeOffset GetNextDateTime(DateTimeOffset currentTime)
        {
            // Places this time on the current date as seen at UTC+9; if the current moment is at
            // or after that point, the next day is used, e.g. a stored 06:00 checked at 07:00
            // gives 06:00 tomorrow.
            var d = (currentTime.UtcDateTime + JSTOffset).Date;
            var today = new DateTimeOffset(d.Year, d.Month, d.Day, Hour, Minute, Second, JSTOffset);
            var nextDay = currentTime < today ? today : today + TimeSpan.FromDays(1);
            // Re-expresses the same instant in the caller's offset by shifting the clock time by
            // the offset difference.
            return new DateTimeOffset(nextDay.DateTime + (currentTime.Offset - JSTOffset), currentTime.Offset);
        }
        
        public LocalTimeOfDay ToLocalTimeOfDay(TimeSpan currentTimezoneOffset)
        {
            var time = new DateTimeOffset(2000, 01, 01, Hour, Minute, Second, JSTOffset);
            var t = time.UtcDateTime + currentTimezoneOffset;
            return new LocalTimeOfDay(t.Hour, t.Minute, t.Second);
        }

        public LocalTimeOfDay ToLocalTimeOfDay()
        {
            return ToLocalTimeOfDay(DateTimeOffset.Now.Offset);
        }
    }

    public static class TimeOfDayExtensions
    {
        public static TimeOfDay GetNextTimeOfDay(this IEnumerable<TimeOfDay> times, DateTimeOffset currentTime)
        {
            // Picks the stored time that occurs soonest; an empty sequence makes First throw.
            return times.Select(x => new { Date = x.GetNextDateTime(currentTime), TimeOfDay = x }).ToArray().OrderBy(x => x.Date.Ticks).First().TimeOfDay;
        }

		public static bool IsSameTime(this TimeOfDay currentTime, TimeOfDay targetTime) 
		{
			return currentTime.Hour == targetTime.Hour
				&& currentTime.Minute == targetTime.Minute
				&& currentTime.Second == targetTime.Second;
		}
    }
}
