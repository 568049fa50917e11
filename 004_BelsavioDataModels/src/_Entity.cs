/*
 * Defines data records that describe their own field layout and expose their fields by position.
 * Each class registers a field table in its static constructor, so TypeRepository learns the
 * layout when the type is first used, and the same positions drive the IRecordAccessor Get and Set
 * switches. Constructors that take sequences copy them into new arrays, cloning each element
 * through DeepClone, and copy constructors route through those constructors. RewardPlanDifferences
 * also receives master and sync repositories, hands them on to some of its difference categories,
 * and reports its non-null categories as named sync items. SalesPeriodAfterLastAccess keeps only
 * the sync repository.
 */
using System;
using UniRx;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using Belsavio.DataModels;

namespace Belsavio.DataModels
{
    /// <summary>
    /// Record holding two integer bounds and a set of ability values; nothing checks Top against
    /// Bottom, so any pair of integers is stored as given.
    /// </summary>
    public class RankingEventRankingAbilityReward : global::GeneratedCommon.Reflection.IRecordAccessor
    {
        public global::System.Int32 Top { get; set; }
        public global::System.Int32 Bottom { get; set; }
        /// <summary>
        /// Null when the record is built by the parameterless constructor or from a null sequence;
        /// an empty sequence gives an empty array instead.
        /// </summary>
        public global::Belsavio.DataModels.AbilityIndexedValue[] Abilities { get; set; }
        /// <summary>
        /// The registered New factory calls this, so the repository can create an empty instance
        /// and then fill its fields through Set.
        /// </summary>
        public RankingEventRankingAbilityReward() { }
        /// <summary>
        /// Each ability element is cloned with DeepClone into a new array, so later changes to the
        /// caller's elements don't reach this record.
        /// </summary>
        public RankingEventRankingAbilityReward(global::System.Int32 top, global::System.Int32 bottom, global::System.Collections.Generic.IEnumerable<global::Belsavio.DataModels.AbilityIndexedValue> abilities)
        {
            this.Top = top;
            this.Bottom = bottom;
            // Select is lazy, but ToArray forces it here, so the source sequence is enumerated
            // exactly once, during construction.
            if (abilities != null) { this.Abilities = abilities.Select(a => GeneratedCommon.Reflection.ClonerExtensions.DeepClone(a)).ToArray(); }
        }
        /// <summary>
        /// Copy constructor. Because it goes through the main constructor, Abilities is cloned
        /// again rather than shared. A null x throws NullReferenceException when its properties are
        /// read.
        /// </summary>
        public RankingEventRankingAbilityReward(global::Belsavio.DataModels.RankingEventRankingAbilityReward x) : this(x.Top, x.Bottom, x.Abilities) { }
        /// <summary>
        /// The static constructor runs once, before the first instance is made or a static member
        /// is used, and that is when this layout becomes known to TypeRepository.
        /// </summary>
        static RankingEventRankingAbilityReward()
        {
            // The field table lists snake_case keys at positions 0 to 2. Those positions must
            // match the cases in Get and Set, so adding or reordering a property means changing
            // all three places together.
            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(global::Belsavio.DataModels.RankingEventRankingAbilityReward), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(global::Belsavio.DataModels.RankingEventRankingAbilityReward), new global::GeneratedCommon.Reflection.RecordFieldInfo[] {
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::System.Int32), "top", 0),
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::System.Int32), "bottom", 1),
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.AbilityIndexedValue[]), "abilities", 2),
            }, -1374535291, New, null));
        }
        private static global::Belsavio.DataModels.RankingEventRankingAbilityReward New() { return new global::Belsavio.DataModels.RankingEventRankingAbilityReward(); }
        /// <summary>
        /// Positional read used through the interface; value-typed fields come back boxed.
        /// </summary>
        object global::GeneratedCommon.Reflection.IRecordAccessor.Get(global::System.Int32 index)
        {
            switch (index)
            {
                case 0: return this.Top;
                case 1: return this.Bottom;
                case 2: return this.Abilities;
                // Positions outside 0 to 2 return null rather than throwing, so a null result can
                // mean an unknown index or an Abilities field that is itself null.
                default: return null;
            }
        }
        /// <summary>
        /// Positional write. The casts unbox exactly, so a boxed Int64 for Top throws
        /// InvalidCastException, and null for Top or Bottom throws NullReferenceException.
        /// </summary>
        void global::GeneratedCommon.Reflection.IRecordAccessor.Set(global::System.Int32 index, object value)
        {
            // An index without a case falls through the switch and leaves the record unchanged.
            switch (index)
            {
                case 0: this.Top = (global::System.Int32)value; break;
                case 1: this.Bottom = (global::System.Int32)value; break;
                // The array is stored as given and not cloned, unlike the constructor path.
                case 2: this.Abilities = (global::Belsavio.DataModels.AbilityIndexedValue[])value; break;
            }
        }
    }
    /// <summary>
    /// Record of a start time and three integer settings; the values are only stored and exposed,
    /// and nothing here computes periods from them.
    /// </summary>
    public class RepeatablePeriod : global::GeneratedCommon.Reflection.IRecordAccessor
    {
        public global::System.DateTimeOffset Start { get; set; }
        public global::System.Int32 SalesTimeSpanSeconds { get; set; }
        public global::System.Int32 RepeatTimeSpanSeconds { get; set; }
        public global::System.Int32 RepeatCount { get; set; }
        public RepeatablePeriod() { }
        /// <summary>
        /// Every field is a value type, so this constructor and the copy constructor below produce
        /// fully independent instances without any cloning.
        /// </summary>
        public RepeatablePeriod(global::System.DateTimeOffset start, global::System.Int32 salesTimeSpanSeconds, global::System.Int32 repeatTimeSpanSeconds, global::System.Int32 repeatCount)
        {
            this.Start = start;
            this.SalesTimeSpanSeconds = salesTimeSpanSeconds;
            this.RepeatTimeSpanSeconds = repeatTimeSpanSeconds;
            this.RepeatCount = repeatCount;
        }
        /// <summary>
        /// Copy constructor; a null argument throws when its properties are read.
        /// </summary>
        public RepeatablePeriod(global::Belsavio.DataModels.RepeatablePeriod x) : this(x.Start, x.SalesTimeSpanSeconds, x.RepeatTimeSpanSeconds, x.RepeatCount) { }
        static RepeatablePeriod()
        {
            // Field positions 0 to 3 must stay in step with the Get and Set switches below.
            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(global::Belsavio.DataModels.RepeatablePeriod), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(global::Belsavio.DataModels.RepeatablePeriod), new global::GeneratedCommon.Reflection.RecordFieldInfo[] {
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::System.DateTimeOffset), "start", 0),
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::System.Int32), "sales_time_span_seconds", 1),
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::System.Int32), "repeat_time_span_seconds", 2),
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::System.Int32), "repeat_count", 3),
            }, 1381417382, New, null));
        }
        private static global::Belsavio.DataModels.RepeatablePeriod New() { return new global::Belsavio.DataModels.RepeatablePeriod(); }
        object global::GeneratedCommon.Reflection.IRecordAccessor.Get(global::System.Int32 index)
        {
            switch (index)
            {
                case 0: return this.Start;
                case 1: return this.SalesTimeSpanSeconds;
                case 2: return this.RepeatTimeSpanSeconds;
                case 3: return this.RepeatCount;
                // Only unknown positions return null, because all four fields are value types.
                default: return null;
            }
        }
        void global::GeneratedCommon.Reflection.IRecordAccessor.Set(global::System.Int32 index, object value)
        {
            switch (index)
            {
                // Start must arrive as a boxed DateTimeOffset; a boxed DateTime or null throws
                // here.
                case 0: this.Start = (global::System.DateTimeOffset)value; break;
                case 1: this.SalesTimeSpanSeconds = (global::System.Int32)value; break;
                case 2: this.RepeatTimeSpanSeconds = (global::System.Int32)value; break;
                case 3: this.RepeatCount = (global::System.Int32)value; break;
            }
        }
    }
    /// <summary>
    /// Set of sync differences grouped by category: nine arrays plus two single differences,
    /// Resources and VipPoint. It implements IDependent for both repository kinds, and
    /// ISyncDifferenceResponse so a caller can walk the categories by name.
    /// </summary>
    public class RewardPlanDifferences : global::GeneratedCommon.Reflection.IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>, global::GeneratedCommon.Repository.ISyncDifferenceResponse
    {
        public global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.Consumable>[] Consumables { get; set; }
        /// <summary>
        /// A single difference, not an array; the constructor clones it whole with DeepClone.
        /// </summary>
        public global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.RecoverableValueSet> Resources { get; set; }
        public global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.ParameterIndexedValue>[] Points { get; set; }
        public global::Belsavio.DataModels.SyncDifference<global::System.Int64> VipPoint { get; set; }
        public global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.Valiant>[] Valiants { get; set; }
        public global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.Equipment>[] Equipments { get; set; }
        public global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.Material>[] Materials { get; set; }
        public global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.Enhancer>[] Enhancers { get; set; }
        public global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.TreasureBox>[] TreasureBoxes { get; set; }
        public global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.Notification>[] Notifications { get; set; }
        public global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.Badge>[] Badges { get; set; }
        public RewardPlanDifferences() { }
        /// <summary>
        /// Each non-null argument is cloned. Array categories are cloned element by element into a
        /// new array, and Resources and VipPoint are cloned as whole objects. A null argument
        /// leaves its property null, and Items later treats that category as absent. An empty
        /// sequence becomes an empty array and is still reported.
        /// </summary>
        public RewardPlanDifferences(global::System.Collections.Generic.IEnumerable<global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.Consumable>> consumables, global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.RecoverableValueSet> resources, global::System.Collections.Generic.IEnumerable<global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.ParameterIndexedValue>> points, global::Belsavio.DataModels.SyncDifference<global::System.Int64> vipPoint, global::System.Collections.Generic.IEnumerable<global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.Valiant>> valiants, global::System.Collections.Generic.IEnumerable<global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.Equipment>> equipments, global::System.Collections.Generic.IEnumerable<global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.Material>> materials, global::System.Collections.Generic.IEnumerable<global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.Enhancer>> enhancers, global::System.Collections.Generic.IEnumerable<global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.TreasureBox>> treasureBoxes, global::System.Collections.Generic.IEnumerable<global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.Notification>> notifications, global::System.Collections.Generic.IEnumerable<global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.Badge>> badges)
        {
            if (consumables != null) { this.Consumables = consumables.Select(a => GeneratedCommon.Reflection.ClonerExtensions.DeepClone(a)).ToArray(); }
            if (resources != null) { this.Resources = GeneratedCommon.Reflection.ClonerExtensions.DeepClone(resources); }
            if (points != null) { this.Points = points.Select(a => GeneratedCommon.Reflection.ClonerExtensions.DeepClone(a)).ToArray(); }
            if (vipPoint != null) { this.VipPoint = GeneratedCommon.Reflection.ClonerExtensions.DeepClone(vipPoint); }
            if (valiants != null) { this.Valiants = valiants.Select(a => GeneratedCommon.Reflection.ClonerExtensions.DeepClone(a)).ToArray(); }
            if (equipments != null) { this.Equipments = equipments.Select(a => GeneratedCommon.Reflection.ClonerExtensions.DeepClone(a)).ToArray(); }
            if (materials != null) { this.Materials = materials.Select(a => GeneratedCommon.Reflection.ClonerExtensions.DeepClone(a)).ToArray(); }
            if (enhancers != null) { this.Enhancers = enhancers.Select(a => GeneratedCommon.Reflection.ClonerExtensions.DeepClone(a)).ToArray(); }
            if (treasureBoxes != null) { this.TreasureBoxes = treasureBoxes.Select(a => GeneratedCommon.Reflection.ClonerExtensions.DeepClone(a)).ToArray(); }
            if (notifications != null) { this.Notifications = notifications.Select(a => GeneratedCommon.Reflection.ClonerExtensions.DeepClone(a)).ToArray(); }
            if (badges != null) { this.Badges = badges.Select(a => GeneratedCommon.Reflection.ClonerExtensions.DeepClone(a)).ToArray(); }
        }
        /// <summary>
        /// Copy constructor built on the cloning constructor, so the copy shares no arrays with x.
        /// The _masters and _inventories fields are not copied and stay null until SetRepository is
        /// called on the copy.
        /// </summary>
        public RewardPlanDifferences(global::Belsavio.DataModels.RewardPlanDifferences x) : this(x.Consumables, x.Resources, x.Points, x.VipPoint, x.Valiants, x.Equipments, x.Materials, x.Enhancers, x.TreasureBoxes, x.Notifications, x.Badges) { }
        static RewardPlanDifferences()
        {
            // Positions 0 to 10 follow the property order, and this table must agree with the Get
            // and Set switches. Items uses the PascalCase property names instead of these
            // snake_case keys.
            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(global::Belsavio.DataModels.RewardPlanDifferences), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(global::Belsavio.DataModels.RewardPlanDifferences), new global::GeneratedCommon.Reflection.RecordFieldInfo[] {
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.Consumable>[]), "consumables", 0),
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.RecoverableValueSet>), "resources", 1),
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.ParameterIndexedValue>[]), "points", 2),
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.SyncDifference<global::System.Int64>), "vip_point", 3),
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.Valiant>[]), "valiants", 4),
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.Equipment>[]), "equipments", 5),
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.Material>[]), "materials", 6),
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.Enhancer>[]), "enhancers", 7),
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.TreasureBox>[]), "treasure_boxes", 8),
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.Notification>[]), "notifications", 9),
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.Badge>[]), "badges", 10),
            }, 1154955529, New, null));
        }
        private static global::Belsavio.DataModels.RewardPlanDifferences New() { return new global::Belsavio.DataModels.RewardPlanDifferences(); }
        object global::GeneratedCommon.Reflection.IRecordAccessor.Get(global::System.Int32 index)
        {
            switch (index)
            {
                case 0: return this.Consumables;
                case 1: return this.Resources;
                case 2: return this.Points;
                case 3: return this.VipPoint;
                case 4: return this.Valiants;
                case 5: return this.Equipments;
                case 6: return this.Materials;
                case 7: return this.Enhancers;
                case 8: return this.TreasureBoxes;
                case 9: return this.Notifications;
                case 10: return this.Badges;
                // Positions outside 0 to 10 return null, the same result as an unset category.
                default: return null;
            }
        }
        /// <summary>
        /// Values are stored as given, without cloning; a value of a different type throws
        /// InvalidCastException. If an array is replaced after SetRepository has run, its new
        /// elements get no repository until SetRepository is called again.
        /// </summary>
        void global::GeneratedCommon.Reflection.IRecordAccessor.Set(global::System.Int32 index, object value)
        {
            switch (index)
            {
                case 0: this.Consumables = (global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.Consumable>[])value; break;
                case 1: this.Resources = (global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.RecoverableValueSet>)value; break;
                case 2: this.Points = (global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.ParameterIndexedValue>[])value; break;
                case 3: this.VipPoint = (global::Belsavio.DataModels.SyncDifference<global::System.Int64>)value; break;
                case 4: this.Valiants = (global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.Valiant>[])value; break;
                case 5: this.Equipments = (global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.Equipment>[])value; break;
                case 6: this.Materials = (global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.Material>[])value; break;
                case 7: this.Enhancers = (global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.Enhancer>[])value; break;
                case 8: this.TreasureBoxes = (global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.TreasureBox>[])value; break;
                case 9: this.Notifications = (global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.Notification>[])value; break;
                case 10: this.Badges = (global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.Badge>[])value; break;
            }
        }
        /// <summary>
        /// Assigned only by the two SetRepository methods below; the constructors never set them,
        /// so they start null.
        /// </summary>
        protected MasterRepository _masters;
        protected SyncRepository _inventories;
        /// <summary>
        /// Stores the master repository and passes it to seven array categories: Consumables,
        /// Valiants, Equipments, Materials, Enhancers, TreasureBoxes and Notifications. Resources,
        /// Points, VipPoint and Badges are not given it.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // Each hand-off is guarded, so an absent category is skipped.
            if (this.Consumables != null) { this.Consumables.SetRepository(repository); }
            if (this.Valiants != null) { this.Valiants.SetRepository(repository); }
            if (this.Equipments != null) { this.Equipments.SetRepository(repository); }
            if (this.Materials != null) { this.Materials.SetRepository(repository); }
            if (this.Enhancers != null) { this.Enhancers.SetRepository(repository); }
            if (this.TreasureBoxes != null) { this.TreasureBoxes.SetRepository(repository); }
            if (this.Notifications != null) { this.Notifications.SetRepository(repository); }
        }
        /// <summary>
        /// Stores the sync repository and passes it only to Resources, Valiants, Equipments and
        /// Enhancers, so Valiants, Equipments and Enhancers receive both repositories. Within this
        /// class the two SetRepository methods don't depend on each other's order, since each
        /// writes its own field.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (this.Resources != null) { this.Resources.SetRepository(repository); }
            if (this.Valiants != null) { this.Valiants.SetRepository(repository); }
            if (this.Equipments != null) { this.Equipments.SetRepository(repository); }
            if (this.Enhancers != null) { this.Enhancers.SetRepository(repository); }
        }
        /// <summary>
        /// Lazy iterator: nothing runs until enumeration, and each enumeration rereads the current
        /// properties. It yields one item per non-null category in declaration order, keyed by
        /// property name. For example, with only Consumables and Badges set, it yields Consumables
        /// and then Badges. An empty Consumables array still counts, while a null one is skipped.
        /// </summary>
        global::System.Collections.Generic.IEnumerable<global::GeneratedCommon.Repository.SyncDifferenceItem> global::GeneratedCommon.Repository.ISyncDifferenceResponse.Items
        {
            get
            {
                if (this.Consumables != null) yield return new global::GeneratedCommon.Repository.SyncDifferenceItem("Consumables", this.Consumables);
                if (this.Resources != null) yield return new global::GeneratedCommon.Repository.SyncDifferenceItem("Resources", this.Resources);
                if (this.Points != null) yield return new global::GeneratedCommon.Repository.SyncDifferenceItem("Points", this.Points);
                if (this.VipPoint != null) yield return new global::GeneratedCommon.Repository.SyncDifferenceItem("VipPoint", this.VipPoint);
                if (this.Valiants != null) yield return new global::GeneratedCommon.Repository.SyncDifferenceItem("Valiants", this.Valiants);
                if (this.Equipments != null) yield return new global::GeneratedCommon.Repository.SyncDifferenceItem("Equipments", this.Equipments);
                if (this.Materials != null) yield return new global::GeneratedCommon.Repository.SyncDifferenceItem("Materials", this.Materials);
                if (this.Enhancers != null) yield return new global::GeneratedCommon.Repository.SyncDifferenceItem("Enhancers", this.Enhancers);
                if (this.TreasureBoxes != null) yield return new global::GeneratedCommon.Repository.SyncDifferenceItem("TreasureBoxes", this.TreasureBoxes);
                if (this.Notifications != null) yield return new global::GeneratedCommon.Repository.SyncDifferenceItem("Notifications", this.Notifications);
                if (this.Badges != null) yield return new global::GeneratedCommon.Repository.SyncDifferenceItem("Badges", this.Badges);
            }
        }
    }
    /// <summary>
    /// Sales period variant whose Discriminator is fixed to AfterLastAccess; it adds two integer
    /// durations and two optional values to the SalesPeriod base.
    /// </summary>
    public class SalesPeriodAfterLastAccess : global::Belsavio.DataModels.SalesPeriod, global::GeneratedCommon.Reflection.IRecordAccessor, IDependent<SyncRepository>
    {
        /// <summary>
        /// Returns a constant, so the variant can't change after construction, and the Set switch
        /// has no position for it.
        /// </summary>
        public override global::Belsavio.DataModels.SalesPeriodType Discriminator { get { return global::Belsavio.DataModels.SalesPeriodType.AfterLastAccess; } }
        public global::System.Int32 SecondsAfterLastAccess { get; set; }
        public global::System.Int32 TimeSpanSeconds { get; set; }
        /// <summary>
        /// Nullable, so having no value is a valid state, separate from any date.
        /// </summary>
        public global::System.Nullable<global::System.DateTimeOffset> EndDate { get; set; }
        public global::System.Nullable<global::System.Int32> LimitCount { get; set; }
        public SalesPeriodAfterLastAccess() { }
        /// <summary>
        /// Sets only the four fields declared here; any state in the SalesPeriod base is left as
        /// its parameterless constructor made it.
        /// </summary>
        public SalesPeriodAfterLastAccess(global::System.Int32 secondsAfterLastAccess, global::System.Int32 timeSpanSeconds, global::System.Nullable<global::System.DateTimeOffset> endDate, global::System.Nullable<global::System.Int32> limitCount)
        {
            this.SecondsAfterLastAccess = secondsAfterLastAccess;
            this.TimeSpanSeconds = timeSpanSeconds;
            this.EndDate = endDate;
            this.LimitCount = limitCount;
        }
        /// <summary>
        /// Copy constructor limited to the same four fields; the base state and the inherited
        /// _inventories field of x are not carried over.
        /// </summary>
        public SalesPeriodAfterLastAccess(global::Belsavio.DataModels.SalesPeriodAfterLastAccess x) : this(x.SecondsAfterLastAccess, x.TimeSpanSeconds, x.EndDate, x.LimitCount) { }
        static SalesPeriodAfterLastAccess()
        {
            // Registered as a MergedChildTypeInfo rather than a ComplexTypeInfo, with an extra
            // Nullable<Int32> of 4 and a trailing null. Positions 0 to 3 must still match Get and
            // Set below.
            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(global::Belsavio.DataModels.SalesPeriodAfterLastAccess), new global::GeneratedCommon.Reflection.MergedChildTypeInfo(typeof(global::Belsavio.DataModels.SalesPeriodAfterLastAccess), new global::GeneratedCommon.Reflection.RecordFieldInfo[] {
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::System.Int32), "seconds_after_last_access", 0),
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::System.Int32), "time_span_seconds", 1),
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::System.Nullable<global::System.DateTimeOffset>), "end_date", 2),
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::System.Nullable<global::System.Int32>), "limit_count", 3),
            }, -774756596, New, new global::System.Nullable<global::System.Int32>(4), null));
        }
        private static global::Belsavio.DataModels.SalesPeriodAfterLastAccess New() { return new global::Belsavio.DataModels.SalesPeriodAfterLastAccess(); }
        object global::GeneratedCommon.Reflection.IRecordAccessor.Get(global::System.Int32 index)
        {
            switch (index)
            {
                case 0: return this.SecondsAfterLastAccess;
                case 1: return this.TimeSpanSeconds;
                case 2: return this.EndDate;
                case 3: return this.LimitCount;
                // Positions outside 0 to 3 return null. So do positions 2 and 3 when the nullable
                // has no value, because boxing an empty Nullable gives null.
                default: return null;
            }
        }
        /// <summary>
        /// Null is accepted for EndDate and LimitCount, where it clears the value, but it throws
        /// NullReferenceException for the two Int32 fields.
        /// </summary>
        void global::GeneratedCommon.Reflection.IRecordAccessor.Set(global::System.Int32 index, object value)
        {
            switch (index)
            {
                case 0: this.SecondsAfterLastAccess = (global::System.Int32)value; break;
                case 1: this.TimeSpanSeconds = (global::System.Int32)value; break;
                case 2: this.EndDate = (global::System.Nullable<global::System.DateTimeOffset>)value; break;
                case 3: this.LimitCount = (global::System.Nullable<global::System.Int32>)value; break;
            }
        }
        /// <summary>
        /// Keeps only the sync repository, in the _inventories field inherited from SalesPeriod;
        /// unlike RewardPlanDifferences, there are no children to pass it to.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
        }
    }
    /// <summary>
    /// Record wrapping a single array of integer ids.
    /// </summary>
    public class FirstSituationInfo : global::GeneratedCommon.Reflection.IRecordAccessor
    {
        public global::System.Int32[] DisplayIds { get; set; }
        public FirstSituationInfo() { }
        /// <summary>
        /// ToArray copies the ids into a new array, so the record doesn't share storage with the
        /// caller. A null sequence leaves DisplayIds null, and an empty one gives a zero-length
        /// array.
        /// </summary>
        public FirstSituationInfo(global::System.Collections.Generic.IEnumerable<global::System.Int32> displayIds)
        {
            if (displayIds != null) { this.DisplayIds = displayIds.ToArray(); }
        }
        /// <summary>
        /// Copy constructor; the elements are Int32 values, so the copied array is fully
        /// independent of x.
        /// </summary>
        public FirstSituationInfo(global::Belsavio.DataModels.FirstSituationInfo x) : this(x.DisplayIds) { }
        static FirstSituationInfo()
        {
            // A single field at position 0, matching the lone case in Get and Set.
            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(global::Belsavio.DataModels.FirstSituationInfo), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(global::Belsavio.DataModels.FirstSituationInfo), new global::GeneratedCommon.Reflection.RecordFieldInfo[] {
                new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::System.Int32[]), "display_ids", 0),
            }, 1889793553, New, null));
        }
        private static global::Belsavio.DataModels.FirstSituationInfo New() { return new global::Belsavio.DataModels.FirstSituationInfo(); }
        object global::GeneratedCommon.Reflection.IRecordAccessor.Get(global::System.Int32 index)
        {
            switch (index)
            {
                case 0: return this.DisplayIds;
                default: return null;
            }
        }
        void global::GeneratedCommon.Reflection.IRecordAccessor.Set(global::System.Int32 index, object value)
        {
            switch (index)
            {
                // Stores the array as given; unlike the constructor it does not copy, so the
                // caller and the record share it.
                case 0: this.DisplayIds = (global::System.Int32[])value; break;
            }
        }
    }
}
