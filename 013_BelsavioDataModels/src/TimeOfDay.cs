/*
 * Converts between a time of day at the fixed +9 hour offset (TimeOfDay) and one at the device's
 * offset (LocalTimeOfDay). Conversions anchor the time on an arbitrary fixed date, shift it, and
 * keep only hour, minute and second, so results wrap past midnight and drop the day. TimeOfDay
 * also finds its next occurrence after a given instant. Its static constructor registers the type
 * with TypeRepository as a three-field record, and the field indices 0 to 2 match the accessor
 * switches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{

  public struct LocalTimeOfDay
  {
    public int Hour { get; }
    public int Minute { get; }
    public int Second { get; }

    public LocalTimeOfDay(int hour, int minute, int second)
    {
      this.Hour = hour;
      this.Minute = minute;
      this.Second = second;
    }

    public TimeOfDay ToTimeOfDay(TimeSpan currentTimezoneOffset)
    {
      // Example: 08:30 local at +1 becomes 07:30 UTC and then 16:30 at +9. 20:00 at +0 becomes
      // 05:00, and the day change is dropped.
      var date = new DateTimeOffset(2000, 1, 1, this.Hour, this.Minute, this.Second, currentTimezoneOffset);
      var timing = date.UtcDateTime + TimeOfDay.JSTOffset;

      return new TimeOfDay(timing.Hour, timing.Minute, timing.Second);
    }
    public TimeOfDay ToTimeOfDay() => this.ToTimeOfDay(DateTimeOffset.Now.Offset);
  }

  public class TimeOfDay : IRecordAccessor, IRecordNumberAccessor
  {
    internal static readonly TimeSpan JSTOffset = TimeSpan.FromHours(9);

    public int Hour { get; set; }
    public int Minute { get; set; }
    public int Second { get; set; }

    public TimeOfDay() { }
    public TimeOfDay(int hour, int minute, int second)
    {
      this.Hour = hour;
      this.Minute = minute;
      this.Second = second;
    }

    static TimeOfDay()
    {
      TypeRepository.Register(typeof(TimeOfDay), new ComplexTypeInfo(typeof(TimeOfDay), new RecordFieldInfo[]
      {
        new RecordFieldInfo(typeof(int), "hour", 0, true),
        new RecordFieldInfo(typeof(int), "minute", 1, true),
        new RecordFieldInfo(typeof(int), "second", 2, true),
      }, -1224553490, () => new TimeOfDay(), (Func<object, IRecordAccessor>)null));
    }

    /// <summary>
    /// Returns the first occurrence strictly after currentTime, expressed in currentTime's offset.
    /// </summary>
    public DateTimeOffset GetNextDateTime(DateTimeOffset currentTime)
    {
      // The calendar day is the one at +9, which can differ from currentTime's own date.
      var today = (currentTime.UtcDateTime + JSTOffset).Date;
      var candidateDateTime = new DateTimeOffset(today.Year, today.Month, today.Day, this.Hour, this.Minute, this.Second, JSTOffset);
      // A candidate equal to currentTime is not earlier, so the event moves to the next day.
      var shiftedEventDateTime = currentTime < candidateDateTime ? candidateDateTime : candidateDateTime + TimeSpan.FromDays(1);

      // Re-labels the +9 clock time in the caller's offset. Example: 09:00 at +9 with a caller at
      // +0 becomes 00:00 +00:00.
      return new DateTimeOffset(shiftedEventDateTime.DateTime + (currentTime.Offset - JSTOffset), currentTime.Offset);
    }
    
    public LocalTimeOfDay ToLocalTimeOfDay(TimeSpan currentTimezoneOffset)
    {
      var date = new DateTimeOffset(2000, 1, 1, this.Hour, this.Minute, this.Second, JSTOffset);
      // Example: 09:00 at +9 is 00:00 UTC, which is 19:00 at -5, with the earlier day dropped.
      var timing = date.UtcDateTime + currentTimezoneOffset;

      return new LocalTimeOfDay(timing.Hour, timing.Minute, timing.Second);
    }
    public LocalTimeOfDay ToLocalTimeOfDay() => this.ToLocalTimeOfDay(DateTimeOffset.Now.Offset);

    /// <summary>
    /// This time on the current day of Japan time, as an instant in the local offset.
    /// </summary>
    public DateTimeOffset ToLocalTime()
    {
      var today = (DateTimeOffset.UtcNow.UtcDateTime + JSTOffset).Date;
      return new DateTimeOffset(today.Year, today.Month, today.Day, this.Hour, this.Minute, this.Second, JSTOffset).ToLocalTime();
    }

    object IRecordAccessor.Get(int index)
    {
      // Indices follow the registration order: 0 hour, 1 minute, 2 second. Other indices read as
      // null.
      switch (index)
      {
        case 0: return Hour;
        case 1: return Minute;
        case 2: return Second;
        default: return null;
      }
    }

    Number IRecordNumberAccessor.GetNumber(int index)
    {
      switch (index)
      {
        case 0: return (Number)Hour;
        case 1: return (Number)Minute;
        case 2: return (Number)Second;
        default: return default(Number);
      }
    }

    void IRecordAccessor.Set(int index, object value)
    {
      switch (index)
      {
        // Unboxing cast: the value must be a boxed int. Unknown indices are ignored.
        case 0: Hour = (int)value; break;
        case 1: Minute = (int)value; break;
        case 2: Second = (int)value; break;
      }
    }

    void IRecordNumberAccessor.SetNumber(int index, Number value)
    {
      switch (index)
      {
        case 0: Hour = (int)value; break;
        case 1: Minute = (int)value; break;
        case 2: Second = (int)value; break;
      }
    }
  }
  public static class TimeOfDayExtensions
  {
    public static TimeOfDay GetNextTimeOfDay(this IEnumerable<TimeOfDay> times, DateTimeOffset currentTime)
    {
      // Picks the time whose next occurrence comes soonest. First throws on an empty sequence, and
      // ties keep input order because OrderBy is stable.
      var taggedDateTimes = times.Select(x => new { TimeOfDay = x, Date = x.GetNextDateTime(currentTime) }).ToArray();
      var result = taggedDateTimes.OrderBy(x => x.Date.Ticks).First().TimeOfDay;
      return result;
    }
    public static bool IsSameTime(this TimeOfDay currentTime, TimeOfDay targetTime)
    {
      // Compares only the three components, never a date or offset.
      return currentTime.Hour == targetTime.Hour
          && currentTime.Minute == targetTime.Minute
          && currentTime.Second == targetTime.Second;
    }
  }
}
