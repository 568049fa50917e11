/*
 * Holds three typed difference lists and a general SyncDifferences as a class record, registered
 * with four reference fields at indices 0 to 3 and built through its parameterless constructor.
 * The two IDependent setters store each repository in a protected field and pass it on to the
 * members that take that kind. ISyncDifferenceResponse.Items then merges the three named lists and
 * Sync's own items into one sequence. Any member may be null, and each use checks for that first.
 */
using System;
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Api;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public partial class AdditionalRedrawInstanceAbilityResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>, ISyncDifferenceResponse
    {
        /// <summary>
        /// Each field stays null until its matching SetRepository call, the only code that assigns
        /// it.
        /// </summary>
        protected SyncRepository _inventories;
        protected MasterRepository _masters;

        public SyncDifference<RecoverableValueSet> Resources { get; set; }
        public SyncDifference<Material> Materials { get; set; }
        public SyncDifference<Badge> Badges { get; set; }
        public SyncDifferences Sync { get; set; }

        public AdditionalRedrawInstanceAbilityResponse()
        {
        }

        public AdditionalRedrawInstanceAbilityResponse(SyncDifference<RecoverableValueSet> resources, SyncDifference<Material> materials, SyncDifference<Badge> badges, SyncDifferences sync)
        {
            this.Resources = resources;
            this.Materials = materials;
            this.Badges = badges;
            this.Sync = sync;
        }

        /// <summary>
        /// The factory uses the parameterless constructor, so an instance it makes starts with all
        /// four members null until they are filled through Set or the properties.
        /// </summary>
        static AdditionalRedrawInstanceAbilityResponse()
        {
            TypeRepository.Register(typeof (AdditionalRedrawInstanceAbilityResponse), new ComplexTypeInfo(typeof (AdditionalRedrawInstanceAbilityResponse), new [] {
                new RecordFieldInfo(typeof (SyncDifference<RecoverableValueSet>), "resources", 0, false),
                new RecordFieldInfo(typeof (SyncDifference<Material>), "materials", 1, false),
                new RecordFieldInfo(typeof (SyncDifference<Badge>), "badges", 2, false),
                new RecordFieldInfo(typeof (SyncDifferences), "sync", 3, false)
            }, 684945366, () => new AdditionalRedrawInstanceAbilityResponse(), null));
        }

        Object IRecordAccessor.Get(Int32 index)
        {
            switch (index)
            {
                case 0:
                    return (Object) this.Resources;
                case 1:
                    return (Object) this.Materials;
                case 2:
                    return (Object) this.Badges;
                case 3:
                    return (Object) this.Sync;
                default:
                    return null;
            }
        }

        /// <summary>
        /// None of the four members is numeric, so every index returns default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(Int32 index)
        {
            switch (index)
            {
                default:
                    return default(Number);
            }
        }

        /// <summary>
        /// Being a class, Set changes this instance itself rather than a copy. A null value just
        /// clears the member, while a non-null value of another type throws InvalidCastException.
        /// </summary>
        void IRecordAccessor.Set(Int32 index, Object value)
        {
            switch (index)
            {
                case 0:
                    this.Resources = (SyncDifference<RecoverableValueSet>) value;
                    break;
                case 1:
                    this.Materials = (SyncDifference<Material>) value;
                    break;
                case 2:
                    this.Badges = (SyncDifference<Badge>) value;
                    break;
                case 3:
                    this.Sync = (SyncDifferences) value;
                    break;
            }
        }

        void IRecordNumberAccessor.SetNumber(Int32 index, Number value)
        {
            switch (index)
            {
            }
        }

        /// <summary>
        /// The SyncRepository goes to Resources and Sync only; Materials and Badges never receive
        /// it.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            this._inventories = repository;
            if (this.Resources != null)
                this.Resources.SetRepository(repository);
            if (this.Sync != null)
                this.Sync.SetRepository(repository);
        }

        private MasterRepository MasterRepository { get { return this._masters; } }

        /// <summary>
        /// The MasterRepository goes to Materials and Sync only. Badges receives neither
        /// repository.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            this._masters = repository;
            if (this.Materials != null)
                this.Materials.SetRepository(repository);
            if (this.Sync != null)
                this.Sync.SetRepository(repository);
        }

        /// <summary>
        /// Yields named items in fixed order, Resources, Materials, Badges, then every item from
        /// Sync, skipping null members. For example, with only Materials set and a Sync holding two
        /// items, enumeration yields three items, Materials first. Members are read when
        /// enumeration reaches them, so changes made before that point are seen.
        /// </summary>
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                if (this.Resources != null) yield return new SyncDifferenceItem("Resources", this.Resources);
                if (this.Materials != null) yield return new SyncDifferenceItem("Materials", this.Materials);
                if (this.Badges != null) yield return new SyncDifferenceItem("Badges", this.Badges);
                if (this.Sync != null)
                    foreach (var item in this.Sync.GetSyncDifferenceItems())
                        yield return item;
            }
        }
    }
}
