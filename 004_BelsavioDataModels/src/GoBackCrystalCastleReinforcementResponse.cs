/*
 * Holds two sync-difference payloads, one over Job and one over Reinforcement, as a response
 * record. The static constructor registers the type and its two fields with TypeRepository,
 * together with a factory that builds an empty instance. The registered indexes 0 and 1 are the
 * same indexes that IRecordAccessor.Get and Set switch on, so a generic reader can create the
 * object and then fill it field by field. After filling, the two SetRepository methods pass a
 * master or sync repository down to whichever payloads are present. Items then exposes the present
 * payloads under fixed names.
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
    public class GoBackCrystalCastleReinforcementResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>, ISyncDifferenceResponse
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
        /// Each field holds the last repository given to the matching SetRepository and stays null
        /// until that call.
        /// </summary>
        protected SyncRepository _inventories = null;

        //
        // === constructors ===
        //
        /// <summary>コンストラクタ</summary>
        public GoBackCrystalCastleReinforcementResponse()
        {
        }

        /// <summary>コンストラクタ</summary>
        public GoBackCrystalCastleReinforcementResponse(SyncDifference<Job> jobs, SyncDifference<Reinforcement> reinforcements)
        {
            // A null argument leaves the property null instead of failing. A non-null one is
            // stored as whatever DeepClone returns, not the argument itself. The copy constructor
            // also comes through here with the other object's properties.
            if (jobs != null) Jobs = jobs.DeepClone();
            if (reinforcements != null) Reinforcements = reinforcements.DeepClone();
        }

        /// <summary>コピーコンストラクタ</summary>
        public GoBackCrystalCastleReinforcementResponse(GoBackCrystalCastleReinforcementResponse x) : this(x.Jobs, x.Reinforcements)
        {
        }

        //
        // === create TypeRepository ===
        //
#pragma warning disable 0219
        static GoBackCrystalCastleReinforcementResponse()
        {
            // The runtime runs this once, before the first instance is created or any static
            // member is used, so the registration exists before the factory lambda is ever called.
            // The field names "jobs" and "reinforcements" are tied to indexes 0 and 1, which must
            // stay in step with the switch cases in Get and Set.
            TypeRepository.Register(
                typeof(GoBackCrystalCastleReinforcementResponse),
                new ComplexTypeInfo(
                    typeof(GoBackCrystalCastleReinforcementResponse),
                    new RecordFieldInfo[] {
                        new RecordFieldInfo(typeof(SyncDifference<Job>), "jobs", 0),
                        new RecordFieldInfo(typeof(SyncDifference<Reinforcement>), "reinforcements", 1),
                    },
                    0x30C405F9,
                    () => { return New(); },
                    null
                )
            );
        }
#pragma warning restore 0219

        // --- Activator ---
        static GoBackCrystalCastleReinforcementResponse New()
        {
            // This is the factory the registration stores; it returns an instance with both
            // payloads null.
            return new GoBackCrystalCastleReinforcementResponse();
        }

        // === IRecordAccessor ===
        object IRecordAccessor.Get(int index)
        {
            // Index 0 is Jobs and index 1 is Reinforcements, as registered. Any other index,
            // negative ones included, returns null rather than throwing.
            switch (index)
            {
                case 0: return Jobs;
                case 1: return Reinforcements;
                default: return null;
            }
        }

        /// <summary>
        /// Any index other than 0 or 1 is ignored without error. A value of the wrong type makes
        /// the cast throw InvalidCastException, while null is accepted and clears the property.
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
            // Stores the repository, then forwards it only to payloads that are non-null at this
            // moment. A payload assigned later through Set or the property does not receive it
            // unless this method is called again.
            _masters = repository;
            if (Jobs != null) Jobs.SetRepository(repository);
            if (Reinforcements != null) Reinforcements.SetRepository(repository);
        }

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            // Same pattern for the sync repository. This method touches only _inventories, so it
            // does not disturb what the master overload stored.
            _inventories = repository;
            if (Jobs != null) Jobs.SetRepository(repository);
            if (Reinforcements != null) Reinforcements.SetRepository(repository);
        }

        // === ISyncDifferenceResponse ===
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                // As an iterator this runs only during enumeration, and it reads the properties at
                // that time. It yields Jobs first and then Reinforcements, skipping null ones, so
                // a response with both null yields an empty sequence.
                if (Jobs != null) yield return new SyncDifferenceItem("Jobs", Jobs);
                if (Reinforcements != null) yield return new SyncDifferenceItem("Reinforcements", Reinforcements);
            }
        }
    }
}
