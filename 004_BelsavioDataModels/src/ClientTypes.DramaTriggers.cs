/*
 * Defines serializable record types: six drama trigger kinds that share an inherited Conditions
 * array, plus two master-data records. Each type has public properties, a constructor that
 * deep-clones any nested collection, a copy constructor that routes through it, and a static
 * constructor that registers field names and indexes with TypeRepository together with a New
 * factory. IRecordAccessor.Get and Set address fields by the same indexes used in that
 * registration, so an empty instance from New can be read and filled field by field. The trigger
 * types pass a MasterRepository down to their conditions through SetRepository, and four of them
 * define value equality that never looks at Conditions.
 */
namespace Belsavio.DataModels
{
    using GeneratedCommon;
    using GeneratedCommon.Reflection;
    using GeneratedCommon.Dependency;
    using System;
    using System.Linq;

    /// <summary>
    /// Trigger record for the DialogOpened kind: besides the conditions it carries a dialog name
    /// and two optional filters, and the null state of the filters changes the result of Equals.
    /// </summary>
    public class DramaTriggerDialogOpened : DramaTrigger, IRecordAccessor, IDependent<MasterRepository>, IEquatable<DramaTriggerDialogOpened>
    {
        /// <summary>
        /// Fixed per class, so the trigger kind depends only on which subclass is instantiated,
        /// never on stored data; the registered field list below has no entry for it.
        /// </summary>
        public override global::Belsavio.DataModels.DramaTriggerType Discriminator { get { return global::Belsavio.DataModels.DramaTriggerType.DialogOpened; } }
        public String DialogName { get; set; }
        public Int32? Value { get; set; }
        public global::Belsavio.DataModels.SufficiencyCondition? IsSufficiencyResource { get; set; }
        public DramaTriggerDialogOpened()
        {
        }
        /// <summary>
        /// Conditions are copied element by element with DeepClone into a fresh array, so later
        /// edits to the caller's objects do not reach this trigger. A null sequence skips the
        /// assignment and leaves Conditions untouched; an empty sequence yields an empty array.
        /// </summary>
        public DramaTriggerDialogOpened(System.Collections.Generic.IEnumerable<global::Belsavio.DataModels.DramaTriggerCondition> conditions, global::System.String dialogName, global::System.Nullable<global::System.Int32> value, global::System.Nullable<global::Belsavio.DataModels.SufficiencyCondition> isSufficiencyResource)
        {
            if (null != conditions)
            {
                this.Conditions = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(conditions, a => a.DeepClone<global::Belsavio.DataModels.DramaTriggerCondition>()));
            }
            this.DialogName = dialogName;
            this.Value = value;
            this.IsSufficiencyResource = isSufficiencyResource;
        }
        /// <summary>
        /// Delegates to the full constructor, so the copy gets deep clones of the conditions while
        /// the string and nullable values are copied as they are.
        /// </summary>
        public DramaTriggerDialogOpened(global::Belsavio.DataModels.DramaTriggerDialogOpened x) : this(x.Conditions, x.DialogName, x.Value, x.IsSufficiencyResource) { }
        static DramaTriggerDialogOpened()
        {
            // Each RecordFieldInfo index, 0 to 3, must match the case numbers in Get and Set
            // below, and the snake_case string is the name registered for that index. The static
            // constructor runs once before the type is first used, which is when this registration
            // takes place.
            TypeRepository.Register(typeof(global::Belsavio.DataModels.DramaTriggerDialogOpened), new MergedChildTypeInfo(typeof(global::Belsavio.DataModels.DramaTriggerDialogOpened), new RecordFieldInfo[] { new RecordFieldInfo(typeof(global::Belsavio.DataModels.DramaTriggerCondition[]), "conditions", 0), new RecordFieldInfo(typeof(global::System.String), "dialog_name", 1), new RecordFieldInfo(typeof(global::System.Int32?), "value", 2), new RecordFieldInfo(typeof(global::Belsavio.DataModels.SufficiencyCondition?), "is_sufficiency_resource", 3) }, 181339145, New, 3));
        }
        /// <summary>
        /// Passed to the registration as the factory that produces an empty instance with no fields
        /// assigned.
        /// </summary>
        static DramaTriggerDialogOpened New()
        {
            return new global::Belsavio.DataModels.DramaTriggerDialogOpened();
        }
        /// <summary>
        /// Value-type properties come back boxed. Null is returned both for an index outside 0 to 3
        /// and for a field that is itself null, so a caller cannot tell the two cases apart.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return this.Conditions;
                case 1: return this.DialogName;
                case 2: return this.Value;
                case 3: return this.IsSufficiencyResource;
                default: return null;
            }
        }
        /// <summary>
        /// Unknown indexes are ignored. Each cast must fit the field type: index 2 accepts a boxed
        /// Int32 or null, but a boxed Int64 such as 5L throws InvalidCastException.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Conditions = (global::Belsavio.DataModels.DramaTriggerCondition[])value; break;
                case 1: DialogName = (global::System.String)value; break;
                case 2: Value = (global::System.Nullable<global::System.Int32>)value; break;
                case 3: IsSufficiencyResource = (global::System.Nullable<global::Belsavio.DataModels.SufficiencyCondition>)value; break;
            }
        }
        /// <summary>
        /// Stores the repository and forwards it to every current condition. Conditions assigned
        /// later through the property or Set do not receive it until this method is called again.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (null != Conditions) Conditions.SetRepository<global::Belsavio.DataModels.DramaTriggerCondition, MasterRepository>(repository);
         }
        /// <summary>
        /// DialogName is compared with ordinal string equality, Value with the wildcard rule of
        /// IsMatchValue, and IsSufficiencyResource through IsMatch; Conditions are ignored.
        /// Example: name "a" with Value 3 equals name "a" with Value null, provided the
        /// IsSufficiencyResource values match.
        /// </summary>
        public bool Equals(global::Belsavio.DataModels.DramaTriggerDialogOpened other)
        {
            return (this.DialogName == other.DialogName) && IsMatchValue(this.Value, other.Value) && this.IsSufficiencyResource.IsMatch(other.IsSufficiencyResource);
        }
        /// <summary>
        /// A missing value on either side acts as a wildcard: (3, 3), (3, null) and (null, null)
        /// give true, and only (3, 4) gives false. The relation is therefore not transitive: 3
        /// matches null and null matches 4, yet 3 does not match 4.
        /// </summary>
        static bool IsMatchValue(int? a, int? b)
        {
            if (a.HasValue && b.HasValue)
            {
                return a == b;
            }
            return true;
        }
    }

    /// <summary>
    /// Trigger record for the InScene kind, holding the conditions and a scene name.
    /// </summary>
    public class DramaTriggerInScene : DramaTrigger, IRecordAccessor, IDependent<MasterRepository>, IEquatable<DramaTriggerInScene>
    {
        public override global::Belsavio.DataModels.DramaTriggerType Discriminator { get { return global::Belsavio.DataModels.DramaTriggerType.InScene; } }
        public String SceneName { get; set; }
        public DramaTriggerInScene()
        {
        }
        /// <summary>
        /// Conditions are deep-cloned into a new array unless the sequence is null, as in the other
        /// trigger constructors.
        /// </summary>
        public DramaTriggerInScene(System.Collections.Generic.IEnumerable<global::Belsavio.DataModels.DramaTriggerCondition> conditions, global::System.String sceneName)
        {
            if (null != conditions)
            {
                this.Conditions = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(conditions, a => a.DeepClone<global::Belsavio.DataModels.DramaTriggerCondition>()));
            }
            this.SceneName = sceneName;
        }
        /// <summary>
        /// Clones the source's conditions through the constructor above; SceneName is shared, which
        /// is harmless because strings are immutable.
        /// </summary>
        public DramaTriggerInScene(global::Belsavio.DataModels.DramaTriggerInScene x) : this(x.Conditions, x.SceneName) { }
        static DramaTriggerInScene()
        {
            // Two fields are registered, at indexes 0 and 1, matching the Get and Set switches.
            TypeRepository.Register(typeof(global::Belsavio.DataModels.DramaTriggerInScene), new MergedChildTypeInfo(typeof(global::Belsavio.DataModels.DramaTriggerInScene), new RecordFieldInfo[] { new RecordFieldInfo(typeof(global::Belsavio.DataModels.DramaTriggerCondition[]), "conditions", 0), new RecordFieldInfo(typeof(global::System.String), "scene_name", 1) }, 2009080297, New, 2));
        }
        static DramaTriggerInScene New()
        {
            return new global::Belsavio.DataModels.DramaTriggerInScene();
        }
        /// <summary>
        /// Any index other than 0 or 1 falls through to null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return this.Conditions;
                case 1: return this.SceneName;
            }
            return null;
        }
        /// <summary>
        /// Indexes other than 0 and 1 are ignored; a value at index 1 that is neither a string nor
        /// null throws InvalidCastException.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Conditions = (global::Belsavio.DataModels.DramaTriggerCondition[])value; break;
                case 1: SceneName = (global::System.String)value; break;
            }
        }
        /// <summary>
        /// Propagates the repository to existing conditions only; a later replacement of Conditions
        /// needs another call.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (null != Conditions) Conditions.SetRepository<global::Belsavio.DataModels.DramaTriggerCondition, MasterRepository>(repository);
         }
        /// <summary>
        /// Depends only on SceneName with ordinal comparison: two triggers with the same scene but
        /// different conditions are equal, and two null names are equal too.
        /// </summary>
        public bool Equals(global::Belsavio.DataModels.DramaTriggerInScene other)
        {
            return this.SceneName == other.SceneName;
        }
    }

    /// <summary>
    /// Trigger record for the Instantly kind with no fields of its own: it carries only the
    /// discriminator and the inherited conditions, and defines no Equals.
    /// </summary>
    public class DramaTriggerInstantly : DramaTrigger, IRecordAccessor, IDependent<MasterRepository>
    {
        public override global::Belsavio.DataModels.DramaTriggerType Discriminator { get { return global::Belsavio.DataModels.DramaTriggerType.Instantly; } }
        public DramaTriggerInstantly()
        {
        }
        /// <summary>
        /// Deep-clones each condition into a new array; a null sequence leaves Conditions
        /// untouched.
        /// </summary>
        public DramaTriggerInstantly(System.Collections.Generic.IEnumerable<global::Belsavio.DataModels.DramaTriggerCondition> conditions)
        {
            if (null != conditions)
            {
                this.Conditions = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(conditions, a => a.DeepClone<global::Belsavio.DataModels.DramaTriggerCondition>()));
            }
        }
        public DramaTriggerInstantly(global::Belsavio.DataModels.DramaTriggerInstantly x) : this(x.Conditions) { }
        static DramaTriggerInstantly()
        {
            // Registers only the conditions field, at index 0.
            TypeRepository.Register(typeof(global::Belsavio.DataModels.DramaTriggerInstantly), new MergedChildTypeInfo(typeof(global::Belsavio.DataModels.DramaTriggerInstantly), new RecordFieldInfo[] { new RecordFieldInfo(typeof(global::Belsavio.DataModels.DramaTriggerCondition[]), "conditions", 0) }, 1441638034, New, 1));
        }
        static DramaTriggerInstantly New()
        {
            return new global::Belsavio.DataModels.DramaTriggerInstantly();
        }
        /// <summary>
        /// Only index 0 is mapped; every other index returns null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return this.Conditions;
            }
            return null;
        }
        /// <summary>
        /// Index 0 takes a DramaTriggerCondition array or null; other indexes are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Conditions = (global::Belsavio.DataModels.DramaTriggerCondition[])value; break;
            }
        }
        /// <summary>
        /// Hands the repository to the conditions present now, as in the other trigger types.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (null != Conditions) Conditions.SetRepository<global::Belsavio.DataModels.DramaTriggerCondition, MasterRepository>(repository);
         }
    }

    /// <summary>
    /// Trigger record for the JobFinished kind; it has the same fields as DramaTriggerJobStarted
    /// and differs only in Discriminator and in the registration constants.
    /// </summary>
    public class DramaTriggerJobFinished : DramaTrigger, IRecordAccessor, IDependent<MasterRepository>, IEquatable<DramaTriggerJobFinished>
    {
        public override global::Belsavio.DataModels.DramaTriggerType Discriminator { get { return global::Belsavio.DataModels.DramaTriggerType.JobFinished; } }
        /// <summary>
        /// Not nullable, so an instance made by New reads 0 here, and Set at index 1 cannot accept
        /// null.
        /// </summary>
        public Int32 JobType { get; set; }
        public global::Belsavio.DataModels.MarchType? MarchType { get; set; }
        public Int32? Value { get; set; }
        public DramaTriggerJobFinished()
        {
        }
        /// <summary>
        /// Conditions are deep-cloned; the three scalar values are stored directly.
        /// </summary>
        public DramaTriggerJobFinished(System.Collections.Generic.IEnumerable<global::Belsavio.DataModels.DramaTriggerCondition> conditions, global::System.Int32 jobType, global::System.Nullable<global::Belsavio.DataModels.MarchType> marchType, global::System.Nullable<global::System.Int32> value)
        {
            if (null != conditions)
            {
                this.Conditions = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(conditions, a => a.DeepClone<global::Belsavio.DataModels.DramaTriggerCondition>()));
            }
            this.JobType = jobType;
            this.MarchType = marchType;
            this.Value = value;
        }
        /// <summary>
        /// Copy constructor; only the conditions are cloned, because the other fields are value
        /// types.
        /// </summary>
        public DramaTriggerJobFinished(global::Belsavio.DataModels.DramaTriggerJobFinished x) : this(x.Conditions, x.JobType, x.MarchType, x.Value) { }
        static DramaTriggerJobFinished()
        {
            // Index 1 is registered as a plain Int32, unlike the nullable MarchType and Value at
            // indexes 2 and 3.
            TypeRepository.Register(typeof(global::Belsavio.DataModels.DramaTriggerJobFinished), new MergedChildTypeInfo(typeof(global::Belsavio.DataModels.DramaTriggerJobFinished), new RecordFieldInfo[] { new RecordFieldInfo(typeof(global::Belsavio.DataModels.DramaTriggerCondition[]), "conditions", 0), new RecordFieldInfo(typeof(global::System.Int32), "job_type", 1), new RecordFieldInfo(typeof(global::Belsavio.DataModels.MarchType?), "march_type", 2), new RecordFieldInfo(typeof(global::System.Int32?), "value", 3) }, 505545346, New, 5));
        }
        static DramaTriggerJobFinished New()
        {
            return new global::Belsavio.DataModels.DramaTriggerJobFinished();
        }
        /// <summary>
        /// JobType is always boxed as an Int32, so index 1 never yields null; indexes 2 and 3 yield
        /// null while unset.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return this.Conditions;
                case 1: return this.JobType;
                case 2: return this.MarchType;
                case 3: return this.Value;
                default: return null;
            }
        }
        /// <summary>
        /// Unboxing null at index 1 throws NullReferenceException because JobType is not nullable;
        /// indexes 2 and 3 accept null or a matching boxed value.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Conditions = (global::Belsavio.DataModels.DramaTriggerCondition[])value; break;
                case 1: JobType = (global::System.Int32)value; break;
                case 2: MarchType = (global::System.Nullable<global::Belsavio.DataModels.MarchType>)value; break;
                case 3: Value = (global::System.Nullable<global::System.Int32>)value; break;
            }
        }
        /// <summary>
        /// Stores the repository and passes it to each condition when the array is present.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (null != Conditions) Conditions.SetRepository<global::Belsavio.DataModels.DramaTriggerCondition, MasterRepository>(repository);
         }
        /// <summary>
        /// Strict equality on all three scalars, unlike the wildcard Value rule of
        /// DramaTriggerDialogOpened: Value 3 against null gives false, while null on both sides
        /// gives true. The same lifted rule applies to MarchType, and Conditions are ignored.
        /// </summary>
        public bool Equals(global::Belsavio.DataModels.DramaTriggerJobFinished other)
        {
            return (this.JobType == other.JobType) && (this.MarchType == other.MarchType) && (this.Value == other.Value);
        }
    }

    /// <summary>
    /// Trigger record for the JobStarted kind, with the same fields, indexes and equality as
    /// DramaTriggerJobFinished.
    /// </summary>
    public class DramaTriggerJobStarted : DramaTrigger, IRecordAccessor, IDependent<MasterRepository>, IEquatable<DramaTriggerJobStarted>
    {
        public override global::Belsavio.DataModels.DramaTriggerType Discriminator { get { return global::Belsavio.DataModels.DramaTriggerType.JobStarted; } }
        public Int32 JobType { get; set; }
        public global::Belsavio.DataModels.MarchType? MarchType { get; set; }
        public Int32? Value { get; set; }
        public DramaTriggerJobStarted()
        {
        }
        /// <summary>
        /// Deep-clones the conditions and copies the scalars; a null sequence leaves Conditions
        /// untouched.
        /// </summary>
        public DramaTriggerJobStarted(System.Collections.Generic.IEnumerable<global::Belsavio.DataModels.DramaTriggerCondition> conditions, global::System.Int32 jobType, global::System.Nullable<global::Belsavio.DataModels.MarchType> marchType, global::System.Nullable<global::System.Int32> value)
        {
            if (null != conditions)
            {
                this.Conditions = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(conditions, a => a.DeepClone<global::Belsavio.DataModels.DramaTriggerCondition>()));
            }
            this.JobType = jobType;
            this.MarchType = marchType;
            this.Value = value;
        }
        /// <summary>
        /// Copy constructor routed through the full constructor, so the copy gets its own condition
        /// objects.
        /// </summary>
        public DramaTriggerJobStarted(global::Belsavio.DataModels.DramaTriggerJobStarted x) : this(x.Conditions, x.JobType, x.MarchType, x.Value) { }
        static DramaTriggerJobStarted()
        {
            // Same four fields and indexes as the JobFinished registration, with different numeric
            // constants.
            TypeRepository.Register(typeof(global::Belsavio.DataModels.DramaTriggerJobStarted), new MergedChildTypeInfo(typeof(global::Belsavio.DataModels.DramaTriggerJobStarted), new RecordFieldInfo[] { new RecordFieldInfo(typeof(global::Belsavio.DataModels.DramaTriggerCondition[]), "conditions", 0), new RecordFieldInfo(typeof(global::System.Int32), "job_type", 1), new RecordFieldInfo(typeof(global::Belsavio.DataModels.MarchType?), "march_type", 2), new RecordFieldInfo(typeof(global::System.Int32?), "value", 3) }, 468438142, New, 4));
        }
        static DramaTriggerJobStarted New()
        {
            return new global::Belsavio.DataModels.DramaTriggerJobStarted();
        }
        /// <summary>
        /// Boxes JobType at index 1; unmapped indexes return null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return this.Conditions;
                case 1: return this.JobType;
                case 2: return this.MarchType;
                case 3: return this.Value;
                default: return null;
            }
        }
        /// <summary>
        /// Null at index 1 throws on unboxing; nullable indexes 2 and 3 accept null.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Conditions = (global::Belsavio.DataModels.DramaTriggerCondition[])value; break;
                case 1: JobType = (global::System.Int32)value; break;
                case 2: MarchType = (global::System.Nullable<global::Belsavio.DataModels.MarchType>)value; break;
                case 3: Value = (global::System.Nullable<global::System.Int32>)value; break;
            }
        }
        /// <summary>
        /// Forwards the repository to the existing conditions after storing it.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (null != Conditions) Conditions.SetRepository<global::Belsavio.DataModels.DramaTriggerCondition, MasterRepository>(repository);
         }
        /// <summary>
        /// Exact match of JobType, MarchType and Value, where null equals only null; Conditions do
        /// not take part.
        /// </summary>
        public bool Equals(global::Belsavio.DataModels.DramaTriggerJobStarted other)
        {
            return (this.JobType == other.JobType) && (this.MarchType == other.MarchType) && (this.Value == other.Value);
        }
    }

    /// <summary>
    /// Trigger record for the OnTapHelp kind with no fields beyond the inherited conditions, and
    /// without an Equals.
    /// </summary>
    public class DramaTriggerOnTapHelp : DramaTrigger, IRecordAccessor, IDependent<MasterRepository>
    {
        public override global::Belsavio.DataModels.DramaTriggerType Discriminator { get { return global::Belsavio.DataModels.DramaTriggerType.OnTapHelp; } }
        public DramaTriggerOnTapHelp()
        {
        }
        /// <summary>
        /// Deep-clones each condition when the sequence is not null.
        /// </summary>
        public DramaTriggerOnTapHelp(System.Collections.Generic.IEnumerable<global::Belsavio.DataModels.DramaTriggerCondition> conditions)
        {
            if (null != conditions)
            {
                this.Conditions = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(conditions, a => a.DeepClone<global::Belsavio.DataModels.DramaTriggerCondition>()));
            }
        }
        public DramaTriggerOnTapHelp(global::Belsavio.DataModels.DramaTriggerOnTapHelp x) : this(x.Conditions) { }
        static DramaTriggerOnTapHelp()
        {
            // Registers the single conditions field at index 0.
            TypeRepository.Register(typeof(global::Belsavio.DataModels.DramaTriggerOnTapHelp), new MergedChildTypeInfo(typeof(global::Belsavio.DataModels.DramaTriggerOnTapHelp), new RecordFieldInfo[] { new RecordFieldInfo(typeof(global::Belsavio.DataModels.DramaTriggerCondition[]), "conditions", 0) }, 1273495378, New, 6));
        }
        static DramaTriggerOnTapHelp New()
        {
            return new global::Belsavio.DataModels.DramaTriggerOnTapHelp();
        }
        /// <summary>
        /// Returns Conditions for index 0 and null for any other index.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return this.Conditions;
            }
            return null;
        }
        /// <summary>
        /// Only index 0 is handled; a value that is not a condition array or null throws
        /// InvalidCastException.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Conditions = (global::Belsavio.DataModels.DramaTriggerCondition[])value; break;
            }
        }
        /// <summary>
        /// Same propagation as the other triggers; conditions set later are not reached until this
        /// is called again.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (null != Conditions) Conditions.SetRepository<global::Belsavio.DataModels.DramaTriggerCondition, MasterRepository>(repository);
         }
    }

    /// <summary>
    /// Master record for a title keyed by Id. It is not a trigger and takes no repository, and it
    /// registers as a ComplexTypeInfo with null as the final argument instead of a child-type
    /// number.
    /// </summary>
    public class EffectiveTitleMaster : IRecordAccessor, WelneLio.Inventories.IIdentifiable
    {
        public Int32 Id { get; set; }
        public String Name { get; set; }
        public Int32 ImageId { get; set; }
        public String Description { get; set; }
        public Boolean? IsKing { get; set; }
        public global::Belsavio.DataModels.AbilityIndexedValue[] Abilities { get; set; }
        public Boolean IsPositive { get; set; }
        public EffectiveTitleMaster()
        {
        }
        /// <summary>
        /// Abilities are deep-cloned into a new array through ClonerExtensions.DeepClone; a null
        /// sequence leaves Abilities null. Strings and the nullable IsKing are stored directly.
        /// </summary>
        public EffectiveTitleMaster(global::System.Int32 id, global::System.String name, global::System.Int32 imageId, global::System.String description, global::System.Nullable<global::System.Boolean> isKing, System.Collections.Generic.IEnumerable<global::Belsavio.DataModels.AbilityIndexedValue> abilities, global::System.Boolean isPositive)
        {
            this.Id = id;
            this.Name = name;
            this.ImageId = imageId;
            this.Description = description;
            this.IsKing = isKing;
            if (null != abilities)
            {
                this.Abilities = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(abilities, a => ClonerExtensions.DeepClone<global::Belsavio.DataModels.AbilityIndexedValue>(a)));
            }
            this.IsPositive = isPositive;
        }
        /// <summary>
        /// Copy constructor; the Abilities array and its elements are new objects, all other fields
        /// are copied.
        /// </summary>
        public EffectiveTitleMaster(global::Belsavio.DataModels.EffectiveTitleMaster x) : this(x.Id, x.Name, x.ImageId, x.Description, x.IsKing, x.Abilities, x.IsPositive) { }
        static EffectiveTitleMaster()
        {
            // Seven fields at indexes 0 to 6, which must stay in step with the Get and Set
            // switches below.
            TypeRepository.Register(typeof(global::Belsavio.DataModels.EffectiveTitleMaster), new ComplexTypeInfo(typeof(global::Belsavio.DataModels.EffectiveTitleMaster), new RecordFieldInfo[] { new RecordFieldInfo(typeof(global::System.Int32), "id", 0), new RecordFieldInfo(typeof(global::System.String), "name", 1), new RecordFieldInfo(typeof(global::System.Int32), "image_id", 2), new RecordFieldInfo(typeof(global::System.String), "description", 3), new RecordFieldInfo(typeof(global::System.Boolean?), "is_king", 4), new RecordFieldInfo(typeof(global::Belsavio.DataModels.AbilityIndexedValue[]), "abilities", 5), new RecordFieldInfo(typeof(global::System.Boolean), "is_positive", 6) }, 1982016381, New, null));
        }
        static EffectiveTitleMaster New()
        {
            return new global::Belsavio.DataModels.EffectiveTitleMaster();
        }
        /// <summary>
        /// Boxes the value-type fields; indexes outside 0 to 6 return null, as does an unset Name,
        /// Description, IsKing or Abilities.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return this.Id;
                case 1: return this.Name;
                case 2: return this.ImageId;
                case 3: return this.Description;
                case 4: return this.IsKing;
                case 5: return this.Abilities;
                case 6: return this.IsPositive;
                default: return null;
            }
        }
        /// <summary>
        /// Id, ImageId and IsPositive are value types, so null at index 0, 2 or 6 throws
        /// NullReferenceException on unboxing; index 4 accepts null. A boxed Int64 at index 0
        /// throws InvalidCastException.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: this.Id = (global::System.Int32)value; break;
                case 1: this.Name = (global::System.String)value; break;
                case 2: this.ImageId = (global::System.Int32)value; break;
                case 3: this.Description = (global::System.String)value; break;
                case 4: this.IsKing = (global::System.Nullable<global::System.Boolean>)value; break;
                case 5: this.Abilities = (global::Belsavio.DataModels.AbilityIndexedValue[])value; break;
                case 6: this.IsPositive = (global::System.Boolean)value; break;
            }
        }
        /// <summary>
        /// Explicit interface property that converts the Int32 Id to Identity on each read; code
        /// using the class type directly sees the plain Int32 Id instead.
        /// </summary>
        WelneLio.Inventories.Identity WelneLio.Inventories.IIdentifiable.Id { get { return (WelneLio.Inventories.Identity)this.Id; } }
    }

    /// <summary>
    /// Record pairing a BodyPart with a 64-bit quantity; it holds no nested objects, so copying
    /// needs no cloning.
    /// </summary>
    public class EquipmentAvailability : IRecordAccessor
    {
        public global::Belsavio.DataModels.BodyPart Part { get; set; }
        public Int64 Quantity { get; set; }
        public EquipmentAvailability()
        {
        }
        public EquipmentAvailability(global::Belsavio.DataModels.BodyPart part, global::System.Int64 quantity)
        {
            this.Part = part;
            this.Quantity = quantity;
        }
        /// <summary>
        /// Copy constructor; both fields are value types, so the copy is fully independent.
        /// </summary>
        public EquipmentAvailability(global::Belsavio.DataModels.EquipmentAvailability x) : this(x.Part, x.Quantity) { }
        static EquipmentAvailability()
        {
            // Two fields, part at index 0 and quantity at index 1.
            TypeRepository.Register(typeof(global::Belsavio.DataModels.EquipmentAvailability), new ComplexTypeInfo(typeof(global::Belsavio.DataModels.EquipmentAvailability), new RecordFieldInfo[] { new RecordFieldInfo(typeof(global::Belsavio.DataModels.BodyPart), "part", 0), new RecordFieldInfo(typeof(global::System.Int64), "quantity", 1) }, -1968747940, New, null));
        }
        static EquipmentAvailability New()
        {
            return new global::Belsavio.DataModels.EquipmentAvailability();
        }
        /// <summary>
        /// Both fields are value types and are returned boxed; only an index other than 0 or 1
        /// yields null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return this.Part;
                case 1: return this.Quantity;
            }
            return null;
        }
        /// <summary>
        /// Quantity needs a boxed Int64: a boxed Int32 such as 5 throws InvalidCastException even
        /// though the value fits. Null at index 0 or 1 throws NullReferenceException because both
        /// fields are value types.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: this.Part = (global::Belsavio.DataModels.BodyPart)value; break;
                case 1: this.Quantity = (global::System.Int64)value; break;
            }
        }
    }

} // namespace Belsavio.DataModels
