/*
 * Holds the start and finish DateTime of a job. It registers the type so record code can create it
 * through New and access "start_date" at index 0 and "finish_date" at index 1. Nothing here checks
 * that the finish comes after the start.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    /// <summary>
    /// 作業の予定
    /// </summary>
    public class JobSchedule : IRecordAccessor
    {
        /// <summary>
        /// 作業の開始時間
        /// </summary>
        public DateTime StartDate { get; set; }
        /// <summary>
        /// 作業の終了時間
        /// </summary>
        public DateTime FinishDate { get; set; }

        public JobSchedule()
        {
        }

        public JobSchedule(DateTime startDate, DateTime finishDate)
        {
            // Both times are stored as given, Kind included, with no conversion or range check.
            StartDate = startDate;
            FinishDate = finishDate;
        }

        /// <summary>
        /// DateTime is a value type, so the copy shares nothing with x. A null x throws
        /// NullReferenceException.
        /// </summary>
        public JobSchedule(JobSchedule x) : this(x.StartDate, x.FinishDate)
        {
        }

        static JobSchedule()
        {
            TypeRepository.Register(typeof(JobSchedule),
                                    new ComplexTypeInfo(typeof(JobSchedule),
                                                        new[]
                                                        {
                                                            new RecordFieldInfo(typeof(DateTime), "start_date", 0),
                                                            new RecordFieldInfo(typeof(DateTime), "finish_date", 1),
                                                        },
                                                        -1017911161,
                                                        New,
                                                        null));
        }

        private static JobSchedule New()
        {
            return new JobSchedule();
        }

        object IRecordAccessor.Get(int index)
        {
            // Returns the boxed DateTime for index 0 or 1 and null for any other index.
            switch (index)
            {
                case 0:
                    return StartDate;
                case 1:
                    return FinishDate;
            }
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            // Unboxes value to DateTime, so a null or a value of another type throws. Unknown
            // indices are ignored.
            switch (index)
            {
                case 0:
                    StartDate = (DateTime)value;
                    break;
                case 1:
                    FinishDate = (DateTime)value;
                    break;
            }
        }
    }
}
