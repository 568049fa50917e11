/*
 * Holds a start time and three integer settings, and exposes them to the generated serialization
 * layer by field index. The static constructor registers the four fields and a factory built on
 * the parameterless constructor. Get and Set cover indexes 0 to 3, while the number path covers
 * only the integer fields 1 to 3.
 */
#pragma warning disable 1591
#region

using System;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

#endregion

namespace Belsavio.DataModels {
public class RepeatablePeriod: IRecordAccessor, IRecordNumberAccessor {
	public DateTimeOffset Start { get; set; }
	public int SalesTimeSpanSeconds { get; set; }
	public int RepeatTimeSpanSeconds { get; set; }
	public int RepeatCount { get; set; }
	public RepeatablePeriod() {
	}
	public RepeatablePeriod(DateTimeOffset start, int salesTimeSpanSeconds, int repeatTimeSpanSeconds, int repeatCount) {
		Start = start;
		SalesTimeSpanSeconds = salesTimeSpanSeconds;
		RepeatTimeSpanSeconds = repeatTimeSpanSeconds;
		RepeatCount = repeatCount;
	}
	
	/// <summary>
	/// These indexes must match the switch cases below, and the fields registered with true are
	/// exactly those that GetNumber and SetNumber handle.
	/// </summary>
	static RepeatablePeriod() {
		TypeRepository.Register(typeof(RepeatablePeriod), new ComplexTypeInfo(typeof(RepeatablePeriod), new [] {
			new RecordFieldInfo(typeof(DateTimeOffset), "start", 0, false),
			new RecordFieldInfo(typeof(int), "sales_time_span_seconds", 1, true),
			new RecordFieldInfo(typeof(int), "repeat_time_span_seconds", 2, true),
			new RecordFieldInfo(typeof(int), "repeat_count", 3, true),
		}, 235623373, () => new RepeatablePeriod()));
	}
	
	object IRecordAccessor.Get(int index) {
		switch (index) {
		case 0:return Start;
		case 1:return SalesTimeSpanSeconds;
		case 2:return RepeatTimeSpanSeconds;
		case 3:return RepeatCount;
		}
		return null;
	}
	
	/// <summary>
	/// Start is not on the numeric path, so GetNumber(0) returns default rather than the date.
	/// </summary>
	Number IRecordNumberAccessor.GetNumber(int index) {
		switch (index) {
		case 1:return SalesTimeSpanSeconds;
		case 2:return RepeatTimeSpanSeconds;
		case 3:return RepeatCount;
		}
		return default;
	}
	/// <summary>
	/// These are unboxing casts: Set(1, 3600) stores 3600, but Set(1, 3600L) throws
	/// InvalidCastException, and a null value for any of indexes 0 to 3 throws
	/// NullReferenceException; unknown indexes are ignored.
	/// </summary>
	void IRecordAccessor.Set(int index, object value) {
		switch (index) {
		case 0: Start = (DateTimeOffset)value; break;
		case 1: SalesTimeSpanSeconds = (int)value; break;
		case 2: RepeatTimeSpanSeconds = (int)value; break;
		case 3: RepeatCount = (int)value; break;
		}
	}
	void IRecordNumberAccessor.SetNumber(int index, Number value) {
		switch (index) {
		case 1: SalesTimeSpanSeconds = (int)value; break;
		case 2: RepeatTimeSpanSeconds = (int)value; break;
		case 3: RepeatCount = (int)value; break;
		}
	}
}
}
#pragma warning restore 1591
