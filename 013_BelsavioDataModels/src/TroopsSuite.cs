/*
 * One saved troop set: whether a valiant is included, the soldiers in it and an optional boost
 * master id. It is registered as a three-field record with index accessors. Both repositories
 * given to it are stored and passed on to every soldier in the array, so soldiers resolve their
 * own data through the same sources.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System.Linq;

namespace Belsavio.DataModels
{
    public class TroopsSuite : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        protected SyncRepository _inventories;
        protected MasterRepository _masters;

        #region Record

        public bool WithValiant { get; set; }

        public Soldier[] Soldiers { get; set; }

        public int? TroopsSuiteBoostMasterId { get; set; }

        /// <summary>
        /// True only when no valiant is set and every soldier has quantity 0. An empty array counts
        /// as initial, while a null Soldiers throws.
        /// </summary>
        public bool IsInitialState => !WithValiant && Soldiers.All(x => x.Quantity == 0);
        public long AllSoldiersQuantity => Soldiers.GetQuantity();

        #endregion


        #region Constructor

        public TroopsSuite() { }

        public TroopsSuite(bool withValiant, Soldier[] soldiers, int? troopsSuiteBoostMasterId)
        {
            WithValiant = withValiant;
            Soldiers = soldiers;
            TroopsSuiteBoostMasterId = troopsSuiteBoostMasterId;
        }

        #endregion


        #region TypeInfo

        static TroopsSuite()
        {
            // The soldier array is the one field with a false flag, and it is absent from the
            // Number accessors.
            TypeRepository.Register(typeof(TroopsSuite), new ComplexTypeInfo(typeof(TroopsSuite), new[]
            {
                new RecordFieldInfo(typeof(bool), "with_valiant", 0, true),
                new RecordFieldInfo(typeof(Soldier[]), "soldiers", 1, false),
                new RecordFieldInfo(typeof(int?), "troops_suite_boost_master_id", 2, true)
            }, 449269860, () => new TroopsSuite(), null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return WithValiant;
                case 1: return Soldiers;
                case 2: return TroopsSuiteBoostMasterId;
            }
            return null;
        }

        /// <summary>
        /// Index 1 (soldiers) and unknown indexes return default(Number); the bool and int? fields
        /// go through Number's conversions.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return WithValiant;
                case 2: return TroopsSuiteBoostMasterId;
            }
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: WithValiant = (bool)value; break;
                case 1: Soldiers = (Soldier[])value; break;
                case 2: TroopsSuiteBoostMasterId = (int?)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: WithValiant = value; break;
                case 2: TroopsSuiteBoostMasterId = value; break;
            }
        }
        #endregion


        #region Dependency
        /// <summary>
        /// Forwards the repository to the soldiers present now. An array assigned later through Set
        /// is not given it by this class. A null array is skipped.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            Soldiers?.SetRepository(repository);
        }

        private MasterRepository MasterRepository => _masters;

        /// <summary>
        /// Same forwarding as the SyncRepository overload, for the master side.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            Soldiers?.SetRepository(repository);
        }
        #endregion

    }
}
