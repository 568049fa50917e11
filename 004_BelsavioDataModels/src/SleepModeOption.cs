/*
 * Holds the start, end and offset times of sleep mode as TimeOfDay values, and registers them with
 * TypeRepository so record-based code can create the object through New and read or write each
 * time by index via IRecordAccessor.
 */
using System;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    /// <summary>
    /// スリープモード設定
    /// </summary>
    public class SleepModeOption : IRecordAccessor
    {
        /// <summary>
        /// スタートタイム
        /// </summary>
        public TimeOfDay StartTime { get; set; }

        /// <summary>
        /// エンドタイム
        /// </summary>
        public TimeOfDay EndTime { get; set; }

        /// <summary>
        /// オフセットタイム
        /// </summary>
        public TimeOfDay OffsetTime { get; set; }

        public SleepModeOption()
        {
        }

        /// <summary>
        /// Each time is deep-cloned, so the option does not share TimeOfDay objects with its
        /// arguments; a null argument leaves that time null.
        /// </summary>
        public SleepModeOption(TimeOfDay startTime, TimeOfDay endTime, TimeOfDay offsetTime)
        {
            if (startTime != null) StartTime = startTime.DeepClone();
            if (endTime != null) EndTime = endTime.DeepClone();
            if (offsetTime != null) OffsetTime = offsetTime.DeepClone();
        }

        /// <summary>
        /// Through the cloning constructor, this yields an independent copy of x; a null x throws
        /// NullReferenceException.
        /// </summary>
        public SleepModeOption(SleepModeOption x) : this(x.StartTime, x.EndTime, x.OffsetTime)
        {
        }

        static SleepModeOption()
        {
            TypeRepository.Register(typeof(SleepModeOption), new ComplexTypeInfo(typeof(SleepModeOption), new[]
            {
                new RecordFieldInfo(typeof(TimeOfDay), "start_time", 0),
                new RecordFieldInfo(typeof(TimeOfDay), "end_time", 1),
                new RecordFieldInfo(typeof(TimeOfDay), "offset_time", 2),
            }, -785624933, New, (Func<object, IRecordAccessor>)null));
        }

        private static SleepModeOption New() => new SleepModeOption();

        #region IRecordAccessor

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return StartTime;
                case 1: return EndTime;
                case 2: return OffsetTime;
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // Values are stored by reference without cloning, unlike in the constructor; a
                // value of another type throws InvalidCastException, while null is accepted.
                case 0: StartTime = (TimeOfDay)value; break;
                case 1: EndTime = (TimeOfDay)value; break;
                case 2: OffsetTime = (TimeOfDay)value; break;
            }
        }

        #endregion
    }
}
