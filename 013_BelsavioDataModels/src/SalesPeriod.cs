/*
 * Describes when something can be sold or recruited, as a family of period kinds chosen by a
 * discriminator. The abstract base registers itself with no fields and with the list of its
 * subtypes. Each subtype registers its own fields and discriminator, and New builds the subtype
 * for a given SalesPeriodType. Repositories are injected through the IDependent methods. The
 * Eternity and Limited kinds read the server time from the SyncRepository inside IsAvailable, so
 * it must be injected before they are checked.
 */
using System;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using Serialization = GeneratedCommon.Serialization;

namespace Belsavio.DataModels {
    public abstract class SalesPeriod :
        IRecordAccessor,
        IRecordNumberAccessor,
        IDependent<SyncRepository>,
        IDependent<MasterRepository>
    {
        static SalesPeriod() {
            var self = typeof(SalesPeriod);
            var serial = new[] { typeof(SalesPeriodEternity), typeof(SalesPeriodLimited), typeof(SalesPeriodStronghold), typeof(SalesPeriodAfterLastAccess), typeof(SalesPeriodWorldAge) };
            TypeRepository.Register(self, new MergedBaseTypeInfo(
                typeof(SalesPeriod),
                new RecordFieldInfo[] { },
                -118047683, serial, null));
        }

        /// <summary>
        /// The base has no record fields, so every index yields null here and the setters below do
        /// nothing.
        /// </summary>
        object IRecordAccessor.Get(int index) {
            switch (index) {
            }
            return null;
        }

        Serialization.Number IRecordNumberAccessor.GetNumber(int index) {
            switch (index) {
            }
            return new Serialization.Number();
        }

        void IRecordAccessor.Set(int index, object value) {
            switch (index) {
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Serialization.Number value) {
            switch (index) {
            }
        }

        protected SyncRepository _inventories;
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository) {
            _inventories = repository;
        }
        
        protected MasterRepository _masters;
        protected MasterRepository MasterRepository => _masters;
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
            _masters = repository;
        }
        
        /// <summary>
        /// 募集可能期間かを判定する
        /// </summary>
        /// <returns>募集可能期間かどうか</returns>
        public virtual bool IsAvailable() {
            return true;
        }

        /// <summary>
        /// Any value not matched below, including one outside the enum, falls back to an Eternity
        /// period.
        /// </summary>
        public static SalesPeriod New(SalesPeriodType disc) {
            switch (disc) {
                case SalesPeriodType.Eternity:
                    return new SalesPeriodEternity();
                case SalesPeriodType.Limited:
                    return new SalesPeriodLimited();
                case SalesPeriodType.Stronghold:
                    return new SalesPeriodStronghold();
                case SalesPeriodType.AfterLastAccess:
                    return new SalesPeriodAfterLastAccess();
                case SalesPeriodType.WorldAge:
                    return new SalesPeriodWorldAge();
            }
            return new SalesPeriodEternity();
        }
        
        /// <summary>
        /// Each subtype shown here overrides this with its own kind.
        /// </summary>
        public virtual SalesPeriodType Discriminator => (SalesPeriodType)(0);
    }
    
    public class SalesPeriodEternity :
        SalesPeriod,
        IRecordAccessor,
        IRecordNumberAccessor,
        IDependent<SyncRepository>
    {
        static SalesPeriodEternity() {
            var self = typeof(SalesPeriodEternity);
            int? discriminator = 1;
            // Registered as a child of the merged base with discriminator 1 and a single
            // start_date field at index 0.
            TypeRepository.Register(self, new MergedChildTypeInfo(
                typeof(SalesPeriodEternity),
                new RecordFieldInfo[] {
                    new RecordFieldInfo(
                        typeof(DateTimeOffset),
                        "start_date",
                        0,
                        false)},
                896177437, () => new SalesPeriodEternity(), discriminator, null));
        }

        public override SalesPeriodType Discriminator => SalesPeriodType.Eternity;

        /// <summary>
        /// Open from StartDate onward, inclusive, with no end; a default StartDate, which is
        /// DateTimeOffset.MinValue, is always open.
        /// </summary>
        public override bool IsAvailable() {
            var now = _inventories.Time.CurrentServerTime;
            return StartDate <= now;
        }

        object IRecordAccessor.Get(int index) {
            switch (index) {
                case 0:
                    return this.StartDate;
            }
            return null;
        }
        
        /// <summary>
        /// StartDate is not numeric, so number access has no field to serve.
        /// </summary>
        Serialization.Number IRecordNumberAccessor.GetNumber(int index) {
            switch (index) {
            }
            return new Serialization.Number();
        }
        
        void IRecordAccessor.Set(int index, object value) {
            switch (index) {
                case 0:
                    this.StartDate = ((System.DateTimeOffset)(value));
                    break;
            }
        }
        
        void IRecordNumberAccessor.SetNumber(int index, Serialization.Number value) {
            switch (index) {
            }
        }

        #region Independent
        
        /// <summary>
        /// Re-implements the interface on this class and writes the same _inventories field that
        /// the base uses.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository) {
            _inventories = repository;
        }

        #endregion

        public DateTimeOffset StartDate { get; set; }

        public SalesPeriodEternity() {
        }
        
        public SalesPeriodEternity(DateTimeOffset startDate) {
            StartDate = startDate;
        }
    }
    
    public class SalesPeriodLimited :
        SalesPeriod,
        IRecordAccessor,
        IRecordNumberAccessor,
        IDependent<SyncRepository>
    {
        static SalesPeriodLimited() {
            var self = typeof(SalesPeriodLimited);
            int? discriminator = 2;
            // Registered with discriminator 2 and a single periods array field at index 0.
            TypeRepository.Register(self, new MergedChildTypeInfo(
                typeof(SalesPeriodLimited),
                new RecordFieldInfo[] {
                    new RecordFieldInfo(
                        typeof(Period[]),
                        "periods",
                        0,
                        false)},
                -1259779348, () => new SalesPeriodLimited(), discriminator, null));
        }

        public override SalesPeriodType Discriminator => SalesPeriodType.Limited;

        /// <summary>
        /// Asks the period chosen by GetNextPeriod whether it is open now; when none is open, that
        /// is the latest-starting period, so the answer is false.
        /// </summary>
        public override bool IsAvailable() => GetNextPeriod().IsAvailable(_inventories.Time.CurrentServerTime);

        object IRecordAccessor.Get(int index) {
            switch (index) {
                case 0:
                    return this.Periods;
            }
            return null;
        }
        
        Serialization.Number IRecordNumberAccessor.GetNumber(int index) {
            switch (index) {
            }
            return new Serialization.Number();
        }
        
        void IRecordAccessor.Set(int index, object value) {
            switch (index) {
                case 0:
                    this.Periods = ((Period[])(value));
                    break;
            }
        }
        
        void IRecordNumberAccessor.SetNumber(int index, Serialization.Number value) {
            switch (index) {
            }
        }

        #region Independent
        
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository) {
            _inventories = repository;
        }

        #endregion

        public Period[] Periods { get; set; }

        public SalesPeriodLimited() {
        }
        
        public SalesPeriodLimited(Period[] periods) {
            Periods = periods;
        }

        private Period[] _sortedPeriods;

        /// <summary>
        /// Sorted by Start on first use and then kept, so a later assignment to Periods is not
        /// reflected; OrderBy throws ArgumentNullException if Periods is null.
        /// </summary>
        private Period[] SortedPeriods => this._sortedPeriods ?? (
            this._sortedPeriods = Periods.OrderBy(x => x.Start).ToArray());
        
        /// <summary>
        /// Reads the server time from the injected SyncRepository and delegates to the overload.
        /// </summary>
        public Period GetNextPeriod() {
            var now = _inventories.Time.CurrentServerTime;
            return GetNextPeriod(now);
        }
        
        /// <summary>
        /// Returns the earliest-starting period that is open at serverTime. If none is open it
        /// returns the latest-starting period, and default(Period) when the array is empty. For
        /// periods A and B, with A starting first: if only B is open, B is returned; if neither is
        /// open, B is still returned.
        /// </summary>
        public Period GetNextPeriod(DateTimeOffset serverTime) {
            foreach (var one in SortedPeriods) {
                if (one.IsAvailable(serverTime)) return one;
            }
            return SortedPeriods.LastOrDefault();
        }
    }
}
