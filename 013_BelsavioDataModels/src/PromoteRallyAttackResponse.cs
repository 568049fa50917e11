/*
 * Carries the result of promoting a rally attack as sync differences: the rally attack record, the
 * resource set, arrays for jobs and soldiers, and a general SyncDifferences bundle. The static
 * constructor registers the layout with TypeRepository, so a serializer can start from the default
 * struct and fill slots 0 to 4 through IRecordAccessor.Set. After loading, the SetRepository
 * methods hand the sync and master repositories to whichever parts are non-null. Items then
 * flattens those parts into SyncDifferenceItem entries.
 */
using System.Collections.Generic;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels {
    /// <summary>
    /// As a struct, Set called through IRecordAccessor changes only the boxed copy it was called
    /// on, not any variable the box was copied from.
    /// </summary>
    public struct PromoteRallyAttackResponse: IRecordAccessor, IRecordNumberAccessor, GeneratedCommon.IDependent<SyncRepository>, GeneratedCommon.IDependent<MasterRepository>, GeneratedCommon.Repository.ISyncDifferenceResponse {
        public SyncDifference<RallyAttackInfo> RallyAttacks { get; set; }
        public SyncDifference<RecoverableValueSet> Resources { get; set; }
        public SyncDifference<Job>[] Jobs { get; set; }
        public SyncDifference<Soldier>[] Soldiers { get; set; }
        public SyncDifferences Sync { get; set; }
        public PromoteRallyAttackResponse(
            SyncDifference<RallyAttackInfo> rallyAttacks, 
            SyncDifference<RecoverableValueSet> resources, 
            SyncDifference<Job>[] jobs, 
            SyncDifference<Soldier>[] soldiers, 
            SyncDifferences sync) {
            this.RallyAttacks = rallyAttacks;
            this.Resources = resources;
            this.Jobs = jobs;
            this.Soldiers = soldiers;
            this.Sync = sync;
        }
        
        /// <summary>
        /// Each entry pairs a property type with its wire name and with the index that Get and Set
        /// switch on. The boolean is false for all five fields, matching the number accessor that
        /// handles none of them. The default factory leaves every property null.
        /// </summary>
        static PromoteRallyAttackResponse() {
            TypeRepository.Register(
                typeof(PromoteRallyAttackResponse),
                new ComplexTypeInfo(
                    typeof(PromoteRallyAttackResponse),
                    new RecordFieldInfo[] {
                        new RecordFieldInfo(typeof(SyncDifference<RallyAttackInfo>), "rally_attacks", 0,false),
                        new RecordFieldInfo(typeof(SyncDifference<RecoverableValueSet>), "resources", 1,false),
                        new RecordFieldInfo(typeof(SyncDifference<Job>[]), "jobs", 2,false),
                        new RecordFieldInfo(typeof(SyncDifference<Soldier>[]), "soldiers", 3,false),
                        new RecordFieldInfo(typeof(SyncDifferences), "sync", 4,false),
                    },
                    261627764,
                    () => default(PromoteRallyAttackResponse)));
        }
        
         /// <summary>
         /// Indices outside 0 to 4 yield null, so a null result can mean either an unset property
         /// or an unknown slot.
         /// </summary>
         object IRecordAccessor.Get(int index) {
            switch (index) {
                case 0:
                    return this.RallyAttacks;
                case 1:
                    return this.Resources;
                case 2:
                    return this.Jobs;
                case 3:
                    return this.Soldiers;
                case 4:
                    return this.Sync;
                default:
                    return null;
            }
        }
        /// <summary>
        /// No field here is numeric, so every index gives a default Number.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index) {
            int a = index;
            return new Number();
        }
        /// <summary>
        /// A value of the wrong type throws InvalidCastException, null leaves the property null,
        /// and an index outside 0 to 4 is ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value) {
            switch (index) {
                case 0:
                    this.RallyAttacks = (SyncDifference<RallyAttackInfo>)value!;
                    break;
                case 1:
                    this.Resources = (SyncDifference<RecoverableValueSet>)value!;
                    break;
                case 2:
                    this.Jobs = (SyncDifference<Job>[])value!;
                    break;
                case 3:
                    this.Soldiers = (SyncDifference<Soldier>[])value!;
                    break;
                case 4:
                    this.Sync = (SyncDifferences)value!;
                    break;
            }
        }
        void IRecordNumberAccessor.SetNumber(int index, Number value) {
            int a = index;
        }
        /// <summary>
        /// The null checks let a partly filled response, such as one holding only Sync, pass
        /// through without a NullReferenceException. Jobs and Soldiers hand the repository over
        /// with one array-level call each.
        /// </summary>
        void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository) {
            if (this.RallyAttacks != null) {
                this.RallyAttacks.SetRepository(repository);
            }
            if (this.Resources != null) {
                this.Resources.SetRepository(repository);
            }
            if (this.Jobs != null) {
                this.Jobs.SetRepository(repository);
            }
            if (this.Soldiers != null) {
                this.Soldiers.SetRepository(repository);
            }
            if (this.Sync != null) {
                this.Sync.SetRepository(repository);
            }
        }
        /// <summary>
        /// Forwards to RallyAttacks, Jobs, Soldiers and Sync when they are present; Resources is
        /// not given the master repository.
        /// </summary>
        void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
            if (this.RallyAttacks != null) {
                this.RallyAttacks.SetRepository(repository);
            }
            if (this.Jobs != null) {
                this.Jobs.SetRepository(repository);
            }
            if (this.Soldiers != null) {
                this.Soldiers.SetRepository(repository);
            }
            if (this.Sync != null) {
                this.Sync.SetRepository(repository);
            }
        }
        /// <summary>
        /// Yields named items in a fixed order, RallyAttacks, Resources, Jobs, Soldiers, then every
        /// item Sync produces, skipping nulls. As a struct iterator it runs on a copy of the struct
        /// taken when Items is read. Each enumeration calls GetSyncDifferenceItems again.
        /// </summary>
        IEnumerable<SyncDifferenceItem> GeneratedCommon.Repository.ISyncDifferenceResponse.Items {
            get {
                if (this.RallyAttacks != null) {
                    yield return new SyncDifferenceItem("RallyAttacks", this.RallyAttacks);
                }
                if (this.Resources != null) {
                    yield return new SyncDifferenceItem("Resources", this.Resources);
                }
                if (this.Jobs != null) {
                    yield return new SyncDifferenceItem("Jobs", this.Jobs);
                }
                if (this.Soldiers != null) {
                    yield return new SyncDifferenceItem("Soldiers", this.Soldiers);
                }
                if (this.Sync != null) {
                    foreach (SyncDifferenceItem x in this.Sync.GetSyncDifferenceItems()) {
                        yield return x;
                    }
                }
            }
        }
    }
}
