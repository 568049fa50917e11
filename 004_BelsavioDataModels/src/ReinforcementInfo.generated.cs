/*
 * Holds two arrays, Jobs of JobMarch and Reinforcements of ReinforcementReceived, and reports
 * through HasReinforcement whether either has entries. The arrays are exposed by position through
 * IRecordAccessor and registered with TypeRepository with a factory. Both repository types are
 * stored when given and passed on to both arrays, unlike the purchase responses, where only Sync
 * receives the SyncRepository.
 */
using global::GeneratedCommon;
using global::GeneratedCommon.Reflection;
using global::GeneratedCommon.Repository;
using global::GeneratedCommon.Dependency;

#pragma warning disable 612, 618, 1591

namespace Belsavio.DataModels
{
    /// <summary>
    /// ReinforcementInfo
    /// </summary>
    public class ReinforcementInfo
        : global::GeneratedCommon.Reflection.IRecordAccessor
        , global::GeneratedCommon.IDependent<global::Belsavio.DataModels.MasterRepository>
        , global::GeneratedCommon.IDependent<global::Belsavio.DataModels.SyncRepository>
    {
        /// <summary>
        /// Assigned by the MasterRepository SetRepository method and null before that.
        /// </summary>
        protected global::Belsavio.DataModels.MasterRepository _masters;

        /// <summary>
        /// Assigned by the SyncRepository SetRepository method and null before that.
        /// </summary>
        protected global::Belsavio.DataModels.SyncRepository _inventories;

        /// <summary>
        /// HasReinforcement
        /// </summary>
        public bool HasReinforcement
        {
            // True when EnumerableEx.Any reports at least one element in Jobs or in
            // Reinforcements. Because || short-circuits, Reinforcements is only checked when Jobs
            // reports none.
            get { return System.Linq.EnumerableEx.Any(this.Jobs) || System.Linq.EnumerableEx.Any(this.Reinforcements); }
        }

        /// <summary>
        /// Jobs
        /// </summary>
        public global::Belsavio.DataModels.JobMarch[] Jobs { get; set; }

        /// <summary>
        /// Reinforcements
        /// </summary>
        public global::Belsavio.DataModels.ReinforcementReceived[] Reinforcements { get; set; }

        /// <summary>
        ///  Default constructor.
        /// </summary>
        public ReinforcementInfo()
        {
        }

        /// <summary>
        /// Constructor for all fields.
        /// </summary>
        /// <param name="jobs">Jobs</param>
        /// <param name="reinforcements">Reinforcements</param>
        public ReinforcementInfo(
            global::System.Collections.Generic.IEnumerable<global::Belsavio.DataModels.JobMarch> jobs,
            global::System.Collections.Generic.IEnumerable<global::Belsavio.DataModels.ReinforcementReceived> reinforcements)
        {
            // Accepts any sequence and stores a new array of DeepClone results, so the copy
            // constructor can pass the source's arrays directly. ToArray runs the Select at once,
            // so every DeepClone call happens inside the constructor. A null sequence leaves the
            // property null.
            if(jobs != null) this.Jobs = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(jobs, a => a.DeepClone()));
            if(reinforcements != null) this.Reinforcements = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(reinforcements, a => a.DeepClone()));
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="x">copy source</param>
        public ReinforcementInfo(global::Belsavio.DataModels.ReinforcementInfo x)
            : this(x.Jobs, x.Reinforcements)
        { }

        /// <summary>
        /// Factory for TypeRepository; the new instance has both arrays null.
        /// </summary>
        private static global::Belsavio.DataModels.ReinforcementInfo New() => new global::Belsavio.DataModels.ReinforcementInfo();

        /// <summary>
        /// Returns the arrays themselves rather than copies. Index 0 is Jobs, 1 is Reinforcements,
        /// and anything else gives null.
        /// </summary>
        object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return this.Jobs;
                case 1: return this.Reinforcements;
                default: return default;
            }
        }

        /// <summary>
        /// Stores the array that is passed in rather than a clone. A value of another type throws
        /// InvalidCastException, and any other index is ignored.
        /// </summary>
        void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: this.Jobs = (global::Belsavio.DataModels.JobMarch[])value; return;
                case 1: this.Reinforcements = (global::Belsavio.DataModels.ReinforcementReceived[])value; return;
            }
        }

        /// <summary>
        /// Stores the repository and calls SetRepository on each array that is not null; an array
        /// assigned after this call gets no repository unless this method runs again.
        /// </summary>
        void global::GeneratedCommon.IDependent<global::Belsavio.DataModels.MasterRepository>.SetRepository(global::Belsavio.DataModels.MasterRepository repository)
        {
            _masters = repository;
            if (Jobs != null) this.Jobs.SetRepository(repository);
            if (Reinforcements != null) this.Reinforcements.SetRepository(repository);
        }

        /// <summary>
        /// Both arrays receive the SyncRepository too, with the same null checks as the
        /// MasterRepository overload.
        /// </summary>
        void global::GeneratedCommon.IDependent<global::Belsavio.DataModels.SyncRepository>.SetRepository(global::Belsavio.DataModels.SyncRepository repository)
        {
            _inventories = repository;
            if (Jobs != null) this.Jobs.SetRepository(repository);
            if (Reinforcements != null) this.Reinforcements.SetRepository(repository);
        }

        /// <summary>
        /// Registers jobs and reinforcements at indices 0 and 1, matching the cases in Get and Set.
        /// </summary>
        static ReinforcementInfo()
        {
            global::GeneratedCommon.Reflection.TypeRepository.Register(
                typeof(global::Belsavio.DataModels.ReinforcementInfo),
                new global::GeneratedCommon.Reflection.ComplexTypeInfo(
                typeof(global::Belsavio.DataModels.ReinforcementInfo),
                new global::GeneratedCommon.Reflection.RecordFieldInfo[] {
                    new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.JobMarch[]), "jobs", 0),
                    new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.ReinforcementReceived[]), "reinforcements", 1),
                },
                -1117060366,
                New, null));
        }
    }
}
#pragma warning restore 612, 618, 1591
