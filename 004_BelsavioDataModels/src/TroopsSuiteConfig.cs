/*
 * Holds the array of troop suites and can grow it to the count allowed by master settings.
 * ResizeSuites reads _masters, so SetRepository for MasterRepository must come first. Both
 * repositories are passed on to the suites.
 */
using System.Linq;
using System;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;
using GeneratedCommon;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class TroopsSuiteConfig
        : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        protected MasterRepository _masters;
        protected SyncRepository _inventories;
        /// <summary>
        /// The default count plus one per unlock condition; for example, a default of 3 with two
        /// conditions gives 5. Null conditions count as 0.
        /// </summary>
        private int MaxSutesCount{ get { return _masters.SmallMasterTroopsSuiteSettings.DefaultCount + (_masters.SmallMasterTroopsSuiteSettings.UnlockConditions?.Count() ?? 0); } }
        public void ResizeSuites()
        {
            // A local copy of the reference lets Array.Resize take it by ref.
            TroopsSuite[] tmpSuites = Suites;
            if(tmpSuites == null)
            {
                // The new slots are null, not empty TroopsSuite objects.
                Suites = new TroopsSuite[MaxSutesCount];
            }
            else if(tmpSuites.Length < MaxSutesCount)
            {
                // Array.Resize allocates a larger array, copies the existing suites and leaves the
                // added slots null, so Suites is reassigned afterwards. An array already at or
                // above the maximum is left unchanged and never shrunk.
                Array.Resize(ref tmpSuites, MaxSutesCount);
                Suites = tmpSuites;
            }
        }

        public TroopsSuite[] Suites { get; set; }

        public TroopsSuiteConfig()
        {
        }

        public TroopsSuiteConfig(System.Collections.Generic.IEnumerable<TroopsSuite> suites)
        {
            // Each suite is deep-cloned. Null input leaves Suites null until ResizeSuites
            // allocates it.
            if((object)suites != null) Suites = System.Linq.Enumerable.ToArray<TroopsSuite>(System.Linq.Enumerable.Select<TroopsSuite, TroopsSuite>(suites, delegate(TroopsSuite a) {return a.DeepClone<TroopsSuite>();}));
        }

        public TroopsSuiteConfig(TroopsSuiteConfig x) :
            this(x.Suites)
        {}

        static TroopsSuiteConfig()
        {
            TypeRepository.Register(typeof(TroopsSuiteConfig), new ComplexTypeInfo(typeof(TroopsSuiteConfig), new[]
            {
                new RecordFieldInfo(typeof(TroopsSuite[]), "suites", 0),
            }, 928210816, New, (Func<object, IRecordAccessor>)null));
        }

        private static TroopsSuiteConfig New() { return new TroopsSuiteConfig(); }

        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0: return Suites;
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
                case 0: Suites = (TroopsSuite[])value; break;
            }
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // The repository is handed to the suites array only when it exists.
            if(Suites != null) DependentExtensions.SetRepository<TroopsSuite, MasterRepository>(Suites, repository);
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if(Suites != null) DependentExtensions.SetRepository<TroopsSuite, SyncRepository>(Suites, repository);
        }
    }
}
