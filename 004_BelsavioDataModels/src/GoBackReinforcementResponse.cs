/*
 * Response record with one sync difference over Job and one over Reinforcement, laid out the same
 * way as the crystal-castle variant but registered with its own constant. The static constructor
 * registers the two fields at indexes 0 and 1, which Get and Set switch on. The SetRepository
 * methods push repositories to whichever payloads exist, and Items lists the non-null payloads
 * under fixed names.
 */
using System;
using System.Collections.Generic;
using M097;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;
using GeneratedCommon.Repository;

namespace Belsavio.DataModels
{
    /// <summary>戻す</summary>
    public class GoBackReinforcementResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>, ISyncDifferenceResponse
    {
        //
        // === fields ===
        //
        /// <summary>ジョブ</summary>
        public SyncDifference<Job> Jobs { get; set; }
        /// <summary>派遣軍</summary>
        public SyncDifference<Reinforcement> Reinforcements { get; set; }

        //
        // === protected fields ===
        //
        protected MasterRepository _masters = null;
        /// <summary>
        /// Each field stays null until the matching SetRepository stores a repository in it.
        /// </summary>
        protected SyncRepository _inventories = null;

        //
        // === constructors ===
        //
        /// <summary>コンストラクタ</summary>
        public GoBackReinforcementResponse()
        {
        }

        /// <summary>コンストラクタ</summary>
        public GoBackReinforcementResponse(SyncDifference<Job> jobs, SyncDifference<Reinforcement> reinforcements)
        {
            // A null argument leaves the property null. Otherwise the property holds the DeepClone
            // result rather than the caller's object; the copy constructor reaches this with the
            // other instance's values.
            if (jobs != null) Jobs = jobs.DeepClone();
            if (reinforcements != null) Reinforcements = reinforcements.DeepClone();
        }

        /// <summary>コピーコンストラクタ</summary>
        public GoBackReinforcementResponse(GoBackReinforcementResponse x) : this(x.Jobs, x.Reinforcements)
        {
        }

        //
        // === create TypeRepository ===
        //
#pragma warning disable 0219
        static GoBackReinforcementResponse()
        {
            // Registration happens once before first use. The hex literal is larger than
            // int.MaxValue, so the unchecked cast is needed for it to compile, and it yields a
            // negative int with the same bits.
            TypeRepository.Register(
                typeof(GoBackReinforcementResponse),
                new ComplexTypeInfo(
                    typeof(GoBackReinforcementResponse),
                    new RecordFieldInfo[] {
                        new RecordFieldInfo(typeof(SyncDifference<Job>), "jobs", 0),
                        new RecordFieldInfo(typeof(SyncDifference<Reinforcement>), "reinforcements", 1),
                    },
                    unchecked((int)0xF42E8003),
                    () => { return New(); },
                    null
                )
            );
        }
#pragma warning restore 0219

        // --- Activator ---
        static GoBackReinforcementResponse New()
        {
            // This is the factory used by the registration; both payloads start null.
            return new GoBackReinforcementResponse();
        }

        // === IRecordAccessor ===
        object IRecordAccessor.Get(int index)
        {
            // Indexes match the registration: 0 is Jobs and 1 is Reinforcements. Any other index
            // gives null.
            switch (index)
            {
                case 0: return Jobs;
                case 1: return Reinforcements;
                default: return null;
            }
        }

        /// <summary>
        /// Unknown indexes do nothing. A mismatched type throws InvalidCastException from the cast,
        /// and null clears the property.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Jobs = (SyncDifference<Job>)value; break;
                case 1: Reinforcements = (SyncDifference<Reinforcement>)value; break;
            }
        }

        // === IDependent<MasterRepository>, IDependent<SyncRepository> ===
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            // Only payloads present now receive the repository. Anything assigned afterwards needs
            // a new call.
            _masters = repository;
            if (Jobs != null) Jobs.SetRepository(repository);
            if (Reinforcements != null) Reinforcements.SetRepository(repository);
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            // Stores the sync repository in _inventories and forwards it to each non-null payload.
            _inventories = repository;
            if (Jobs != null) Jobs.SetRepository(repository);
            if (Reinforcements != null) Reinforcements.SetRepository(repository);
        }

        // === ISyncDifferenceResponse ===
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                // Evaluated lazily, in the order Jobs then Reinforcements, with null payloads left
                // out. A response with no payloads yields an empty sequence.
                if (Jobs != null) yield return new SyncDifferenceItem("Jobs", Jobs);
                if (Reinforcements != null) yield return new SyncDifferenceItem("Reinforcements", Reinforcements);
            }
        }
    }
}
