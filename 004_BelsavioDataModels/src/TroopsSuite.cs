/*
 * Models a set of soldiers with a valiant flag and an optional boost master id. Both constructors
 * end in OnInitialized, which turns a null soldier list into an empty array. IsInitialState and
 * AllSoldiersQuantity read Soldiers directly. The SetRepository calls store each repository and
 * pass it to every soldier.
 */
using System.Linq;
using System;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;
using GeneratedCommon;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class TroopsSuite
        : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        protected MasterRepository _masters;
        protected SyncRepository _inventories;
        /// <summary>
        /// Initial only when there is no valiant and every soldier has quantity zero. An empty
        /// array counts as initial, because All is true on an empty sequence.
        /// </summary>
        public bool IsInitialState { get { return !WithValiant && System.Linq.Enumerable.All<Soldier>(Soldiers, x => x.Quantity == 0); } }
        public long AllSoldiersQuantity{ get { return SoldierExtensions.GetQuantity(Soldiers); } }

        public bool WithValiant { get; set; }
        public Soldier[] Soldiers { get; set; }
        public int? TroopsSuiteBoostMasterId { get; set; }

        public TroopsSuite()
        {
            // New uses this constructor, so records built for indexed Set also start with a
            // non-null, empty Soldiers.
            OnInitialized();
        }

        public TroopsSuite(bool withValiant, System.Collections.Generic.IEnumerable<Soldier> soldiers, int? troopsSuiteBoostMasterId)
        {
            this.WithValiant = withValiant;
            // Each soldier is deep-cloned into a new array. Null input leaves Soldiers null until
            // OnInitialized below.
            if((object)soldiers != null) Soldiers = System.Linq.Enumerable.ToArray<Soldier>(System.Linq.Enumerable.Select<Soldier, Soldier>(soldiers, delegate(Soldier a) {return a.DeepClone<Soldier>();}));
            this.TroopsSuiteBoostMasterId = troopsSuiteBoostMasterId;
            OnInitialized();
        }

        public TroopsSuite(TroopsSuite x) :
            this(x.WithValiant, x.Soldiers, x.TroopsSuiteBoostMasterId)
        {}

        private void OnInitialized()
        {
            // Only a null array is replaced; an existing one, even an empty one, is kept.
            if(Soldiers == null) Soldiers = new Soldier[0];
        }

        static TroopsSuite()
        {
            TypeRepository.Register(typeof(TroopsSuite), new ComplexTypeInfo(typeof(TroopsSuite), new[]
            {
                new RecordFieldInfo(typeof(bool), "with_valiant", 0),
                new RecordFieldInfo(typeof(Soldier[]), "soldiers", 1),
                new RecordFieldInfo(typeof(int?), "troops_suite_boost_master_id", 2),
            }, -1126215372, New, (Func<object, IRecordAccessor>)null));
        }

        private static TroopsSuite New() { return new TroopsSuite(); }

        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0: return WithValiant;
                case 1: return Soldiers;
                case 2: return TroopsSuiteBoostMasterId;
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
                case 0: WithValiant = (bool)value; break;
                case 1: Soldiers = (Soldier[])value; break;
                case 2: TroopsSuiteBoostMasterId = (int?)value; break;
            }
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // Each soldier in the array receives the same repository.
            if(Soldiers != null) DependentExtensions.SetRepository<Soldier, MasterRepository>(Soldiers, repository);
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if(Soldiers != null) DependentExtensions.SetRepository<Soldier, SyncRepository>(Soldiers, repository);
        }
    }
}
