/*
 * Carries the changes a reward produces, one category per property, each held as a single
 * SyncDifference or an array of them. It exposes them three ways: as typed properties, through
 * index-based Get and Set keyed by the static constructor's field table, and as a name-tagged
 * sequence through ISyncDifferenceResponse.Items. The two SetRepository methods store a repository
 * and pass it on only to certain categories that are non-null at that moment, so they belong after
 * the fields are filled. No field is flagged as numeric, so the Number accessors do nothing.
 */
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Repository;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    /// <summary>
    /// 報酬差分
    /// </summary>
    public class RewardPlanDifferences : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>, ISyncDifferenceResponse
    {
        /// <summary>
        /// Holds the last SyncRepository given to SetRepository; each call replaces it.
        /// </summary>
        protected SyncRepository _inventories;

        /// <summary>
        /// Holds the last MasterRepository given to SetRepository; each call replaces it.
        /// </summary>
        protected MasterRepository _masters;

        public SyncDifference<Consumable>[] Consumables { get; set; }

        /// <summary>
        /// Resources and VipPoint hold one difference rather than an array, yet Get, Set and Items
        /// treat them the same way as the array categories.
        /// </summary>
        public SyncDifference<RecoverableValueSet> Resources { get; set; }

        public SyncDifference<ParameterIndexedValue>[] Points { get; set; }

        public SyncDifference<long> VipPoint { get; set; }

        public SyncDifference<Valiant>[] Valiants { get; set; }

        public SyncDifference<ValiantTemplateUnlockInfo>[] ValiantTemplateUnlockInformations { get; set; }

        public SyncDifference<Equipment>[] Equipments { get; set; }

        public SyncDifference<Material>[] Materials { get; set; }

        public SyncDifference<Enhancer>[] Enhancers { get; set; }

        public SyncDifference<TreasureBox>[] TreasureBoxes { get; set; }

        public SyncDifference<Notification>[] Notifications { get; set; }

        public SyncDifference<Badge>[] Badges { get; set; }

        public RewardPlanDifferences()
        {
        }

        /// <summary>
        /// Stores each argument as given, with arrays kept by reference, not copied. Any argument
        /// may be null, and SetRepository and Items then skip that category.
        /// </summary>
        public RewardPlanDifferences(SyncDifference<Consumable>[] consumables, SyncDifference<RecoverableValueSet> resources, SyncDifference<ParameterIndexedValue>[] points, SyncDifference<long> vipPoint, SyncDifference<Valiant>[] valiants, SyncDifference<ValiantTemplateUnlockInfo>[] valiantTemplateUnlockInformations, SyncDifference<Equipment>[] equipments, SyncDifference<Material>[] materials, SyncDifference<Enhancer>[] enhancers, SyncDifference<TreasureBox>[] treasureBoxes, SyncDifference<Notification>[] notifications, SyncDifference<Badge>[] badges)
        {
            this.Consumables = consumables;
            this.Resources = resources;
            this.Points = points;
            this.VipPoint = vipPoint;
            this.Valiants = valiants;
            this.ValiantTemplateUnlockInformations = valiantTemplateUnlockInformations;
            this.Equipments = equipments;
            this.Materials = materials;
            this.Enhancers = enhancers;
            this.TreasureBoxes = treasureBoxes;
            this.Notifications = notifications;
            this.Badges = badges;
        }

        static RewardPlanDifferences()
        {
            // Runs once, before the class is first used. Each RecordFieldInfo pairs a type, a
            // snake_case name and an index, and those indices must match the cases of Get and Set,
            // so adding or reordering a field means changing all three together. Every flag here
            // is false, which matches GetNumber and SetNumber having no cases.
            TypeRepository.Register(typeof(RewardPlanDifferences), new ComplexTypeInfo(typeof(RewardPlanDifferences), new RecordFieldInfo[] { new RecordFieldInfo(typeof(SyncDifference<Consumable>[]), "consumables", 0, false), new RecordFieldInfo(typeof(SyncDifference<RecoverableValueSet>), "resources", 1, false), new RecordFieldInfo(typeof(SyncDifference<ParameterIndexedValue>[]), "points", 2, false), new RecordFieldInfo(typeof(SyncDifference<long>), "vip_point", 3, false), new RecordFieldInfo(typeof(SyncDifference<Valiant>[]), "valiants", 4, false), new RecordFieldInfo(typeof(SyncDifference<ValiantTemplateUnlockInfo>[]), "valiant_template_unlock_informations", 5, false), new RecordFieldInfo(typeof(SyncDifference<Equipment>[]), "equipments", 6, false), new RecordFieldInfo(typeof(SyncDifference<Material>[]), "materials", 7, false), new RecordFieldInfo(typeof(SyncDifference<Enhancer>[]), "enhancers", 8, false), new RecordFieldInfo(typeof(SyncDifference<TreasureBox>[]), "treasure_boxes", 9, false), new RecordFieldInfo(typeof(SyncDifference<Notification>[]), "notifications", 10, false), new RecordFieldInfo(typeof(SyncDifference<Badge>[]), "badges", 11, false) }, -503914641, () => new RewardPlanDifferences(), null));
        }

        /// <summary>
        /// Maps the registered index to its property. An index outside 0 to 11 gives null, which
        /// looks the same as a category that is present but null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return this.@Consumables;
                case 1:
                    return this.@Resources;
                case 2:
                    return this.@Points;
                case 3:
                    return this.@VipPoint;
                case 4:
                    return this.@Valiants;
                case 5:
                    return this.@ValiantTemplateUnlockInformations;
                case 6:
                    return this.@Equipments;
                case 7:
                    return this.@Materials;
                case 8:
                    return this.@Enhancers;
                case 9:
                    return this.@TreasureBoxes;
                case 10:
                    return this.@Notifications;
                case 11:
                    return this.@Badges;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns default(Number) for any index, because no field in the table is flagged true.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                default:
                    return default;
            }
        }

        /// <summary>
        /// Assigns by index with a direct cast, so a value of the wrong type throws
        /// InvalidCastException. An index outside 0 to 11 is ignored without error.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    this.@Consumables = (SyncDifference<Consumable>[])value;
                    break;
                case 1:
                    this.@Resources = (SyncDifference<RecoverableValueSet>)value;
                    break;
                case 2:
                    this.@Points = (SyncDifference<ParameterIndexedValue>[])value;
                    break;
                case 3:
                    this.@VipPoint = (SyncDifference<long>)value;
                    break;
                case 4:
                    this.@Valiants = (SyncDifference<Valiant>[])value;
                    break;
                case 5:
                    this.@ValiantTemplateUnlockInformations = (SyncDifference<ValiantTemplateUnlockInfo>[])value;
                    break;
                case 6:
                    this.@Equipments = (SyncDifference<Equipment>[])value;
                    break;
                case 7:
                    this.@Materials = (SyncDifference<Material>[])value;
                    break;
                case 8:
                    this.@Enhancers = (SyncDifference<Enhancer>[])value;
                    break;
                case 9:
                    this.@TreasureBoxes = (SyncDifference<TreasureBox>[])value;
                    break;
                case 10:
                    this.@Notifications = (SyncDifference<Notification>[])value;
                    break;
                case 11:
                    this.@Badges = (SyncDifference<Badge>[])value;
                    break;
            }
        }

        /// <summary>
        /// Has no cases, so every call is a no-op.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            }
        }

        /// <summary>
        /// Keeps the repository and passes it to Resources, Valiants, Equipments and Enhancers when
        /// they are non-null. A category assigned after this call does not receive it, so call this
        /// again after replacing one of them.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            this._inventories = repository;
            if (this.@Resources != null) this.@Resources.SetRepository(repository);
            if (this.@Valiants != null) this.@Valiants.SetRepository(repository);
            if (this.@Equipments != null) this.@Equipments.SetRepository(repository);
            if (this.@Enhancers != null) this.@Enhancers.SetRepository(repository);
        }

        private MasterRepository MasterRepository { get => this._masters; }

        /// <summary>
        /// Follows the same pattern for Consumables, Valiants, ValiantTemplateUnlockInformations,
        /// Equipments, Materials, Enhancers, TreasureBoxes and Notifications. Valiants, Equipments
        /// and Enhancers get both repositories, while Points, VipPoint and Badges get neither.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            this._masters = repository;
            if (this.@Consumables != null) this.@Consumables.SetRepository(repository);
            if (this.@Valiants != null) this.@Valiants.SetRepository(repository);
            if (this.@ValiantTemplateUnlockInformations != null) this.@ValiantTemplateUnlockInformations.SetRepository(repository);
            if (this.@Equipments != null) this.@Equipments.SetRepository(repository);
            if (this.@Materials != null) this.@Materials.SetRepository(repository);
            if (this.@Enhancers != null) this.@Enhancers.SetRepository(repository);
            if (this.@TreasureBoxes != null) this.@TreasureBoxes.SetRepository(repository);
            if (this.@Notifications != null) this.@Notifications.SetRepository(repository);
        }

        /// <summary>
        /// An iterator, so fields are read when the sequence is enumerated, not when Items is read,
        /// and a later change shows up on the next enumeration. Each non-null category yields one
        /// item tagged with its property name, not its snake_case name, in field-index order. With
        /// only Consumables and Badges set, it yields two items, Consumables then Badges; with
        /// nothing set, it is empty.
        /// </summary>
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                if (this.@Consumables != null) yield return new SyncDifferenceItem("Consumables", this.@Consumables);
                if (this.@Resources != null) yield return new SyncDifferenceItem("Resources", this.@Resources);
                if (this.@Points != null) yield return new SyncDifferenceItem("Points", this.@Points);
                if (this.@VipPoint != null) yield return new SyncDifferenceItem("VipPoint", this.@VipPoint);
                if (this.@Valiants != null) yield return new SyncDifferenceItem("Valiants", this.@Valiants);
                if (this.@ValiantTemplateUnlockInformations != null) yield return new SyncDifferenceItem("ValiantTemplateUnlockInformations", this.@ValiantTemplateUnlockInformations);
                if (this.@Equipments != null) yield return new SyncDifferenceItem("Equipments", this.@Equipments);
                if (this.@Materials != null) yield return new SyncDifferenceItem("Materials", this.@Materials);
                if (this.@Enhancers != null) yield return new SyncDifferenceItem("Enhancers", this.@Enhancers);
                if (this.@TreasureBoxes != null) yield return new SyncDifferenceItem("TreasureBoxes", this.@TreasureBoxes);
                if (this.@Notifications != null) yield return new SyncDifferenceItem("Notifications", this.@Notifications);
                if (this.@Badges != null) yield return new SyncDifferenceItem("Badges", this.@Badges);
            }
        }
    }
}
