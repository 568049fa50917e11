/*
 * Pairs an AnnouncementOutline with the date it stops being valid, and exposes that date through
 * IExpiration. Expiry is judged against the time held by an injected SyncRepository. Two
 * non-numeric fields are registered, outline at 0 and end_date at 1, so only Get and Set do
 * anything and the number accessors are empty.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class AnnouncementOutlineEndDatePair : IExpiration, IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>
    {
        protected SyncRepository _inventories;

        /// <summary>
        /// IExpiration reads the end date through this name.
        /// </summary>
        public DateTimeOffset ExpiredDate => EndDate;

        /// <summary>
        /// Needs SetRepository to have run first, because _inventories is null on a freshly
        /// constructed instance.
        /// </summary>
        public bool IsExpired => ExpirationExtensions.IsExpired(this, _inventories.Time);

        public AnnouncementOutline Outline { get; set; }
        public DateTimeOffset EndDate { get; set; }

        public AnnouncementOutlineEndDatePair() { }

        public AnnouncementOutlineEndDatePair(AnnouncementOutline outline, DateTimeOffset endDate)
        {
            Outline = outline;
            EndDate = endDate;
        }

        static AnnouncementOutlineEndDatePair()
        {
            TypeRepository.Register(typeof(AnnouncementOutlineEndDatePair), new ComplexTypeInfo(typeof(AnnouncementOutlineEndDatePair), new[]
            {
                new RecordFieldInfo(typeof(AnnouncementOutline), "outline", 0, false),
                new RecordFieldInfo(typeof(DateTimeOffset), "end_date", 1, false),
            }, 1178881076, () => new AnnouncementOutlineEndDatePair(), (Func<object, IRecordAccessor>)null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Outline;
                case 1: return EndDate;
            }
            return null;
        }

        /// <summary>
        /// Every index returns default because neither registered field is numeric.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Outline = (AnnouncementOutline)value; break;
                case 1: EndDate = (DateTimeOffset)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
        }

        /// <summary>
        /// Only stores the repository; nothing is passed on to Outline.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
        }
    }
}
