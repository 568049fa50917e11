/*
 * Holds the player's list of troop sets and can grow it to the number the master settings allow.
 * It is registered as a one-field record whose only field is an array, so the Number accessors
 * have nothing to do. Repositories given to it are stored and forwarded to every suite in the
 * array. ResizeSuites depends on _masters, so the MasterRepository must be set before it is
 * called.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System;
using System.Linq;

namespace Belsavio.DataModels
{
    public class TroopsSuiteConfig : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        protected SyncRepository _inventories;
        protected MasterRepository _masters;

        #region Record

        public TroopsSuite[] Suites { get; set; }
        /// <summary>
        /// Never shrinks the array. Null becomes a new array of MaxSutesCount nulls, and a shorter
        /// array is padded with nulls. For example, length 4 with a maximum of 5 becomes 5 with the
        /// last slot null. Added null slots get no repository.
        /// </summary>
        public void ResizeSuites()
        {
            var suites = this.Suites;

            if (suites == null) this.Suites = new TroopsSuite[MaxSutesCount];
            else if (suites.Length < MaxSutesCount)
            {
                // Array.Resize replaces the local reference with a new copy, so the result has to
                // be written back to Suites.
                Array.Resize(ref suites, MaxSutesCount);
                this.Suites = suites;
            }
        }

        #endregion


        #region Constructor

        public TroopsSuiteConfig() { }

        public TroopsSuiteConfig(TroopsSuite[] suites)
        {
            Suites = suites;
        }

        #endregion


        #region TypeInfo

        static TroopsSuiteConfig()
        {
            TypeRepository.Register(typeof(TroopsSuiteConfig), new ComplexTypeInfo(typeof(TroopsSuiteConfig), new[]
            {
                new RecordFieldInfo(typeof(TroopsSuite[]), "suites", 0, false)
            }, -1890961379, () => new TroopsSuiteConfig(), null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Suites;
            }
            return null;
        }

        /// <summary>
        /// Suites is the only field and it is an array, so every index yields default(Number) and
        /// SetNumber ignores all writes.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
            }
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Suites = (TroopsSuite[])value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            }
        }
        #endregion

        /// <summary>
        /// The default count plus one slot per unlock condition: a default of 3 with 2 conditions
        /// gives 5. Null conditions add nothing, and a missing _masters throws.
        /// </summary>
        private int MaxSutesCount => _masters.SmallMasterTroopsSuiteSettings.DefaultCount +
            (_masters.SmallMasterTroopsSuiteSettings.UnlockConditions?.Count() ?? 0);


        #region Dependency
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            Suites?.SetRepository(repository);
        }

        private MasterRepository MasterRepository => _masters;

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            Suites?.SetRepository(repository);
        }
        #endregion

    }
}
