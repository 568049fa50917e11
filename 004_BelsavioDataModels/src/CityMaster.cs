/*
 * Defines the city's data records: walkers that roam the city, the graph nodes they move over, a
 * family of conditions that decide whether a city NPC may appear, and the player's colosseum visit
 * state. Each type registers its field layout with TypeRepository in a static constructor, giving
 * each field a name, a type and an index. Its explicit IRecordAccessor Get and Set switches use
 * those same indices, so generic code can build an empty instance through the registered New
 * factory and fill it field by field. CityWalkerMaster and ColosseumInfo get a repository through
 * SetRepository, and their computed members read it, so that call must come before those members
 * are used. Condition subclasses are picked by a CityNpcConditionType discriminator, and each one
 * is evaluated against a SyncRepository passed in at call time.
 */
namespace Belsavio.DataModels
{
    using GeneratedCommon;
    using GeneratedCommon.Dependency;
    using GeneratedCommon.Reflection;
    using GraphTool;
    using GraphTool.Layout;
    using WelneLio.Inventories;
    using System;
    using System.Collections.Generic;
    using System.Linq;

#region CityWalkerMaster

    /// <summary>街で散歩する何か</summary>
    public class CityWalkerMaster: IRecordAccessor, IDependent<MasterRepository>, IIdentifiable
    {
        /// <summary>
        /// Floor for GetActualWeight, so the result is at least 1.0 even when Weight is zero or
        /// negative, or when the read factor shrinks it to nearly nothing.
        /// </summary>
        private const double MinWeight = 1.0;

        /// <summary>
        /// 補正後の重さを取得する。既読の場合は既読後の係数で補正する
        /// </summary>
        /// <param name="isRead">既読かどうか</param>
        /// <returns>補正後の重さ</returns>
        public double GetActualWeight(bool isRead)
        {
            // The after-read factor is stored in units of 1/10000, so 2500 means 0.25. With Weight
            // 8 and factor 2500 the result is 8 * 0.25 = 2.0, while Weight 2 gives 0.5, which
            // MinWeight raises to 1.0. _masters is only read when isRead is true, so an unread
            // lookup works before SetRepository is called.
            var readFactor = isRead ? _masters.CityWalkerOptions.WeightFactorAfterRead / 10000.0 : 1.0;
            return Math.Max(Weight * readFactor, MinWeight);
        }

        /// <summary>
        /// Null until SetRepository runs. GetActualWeight(true) and DramaMaster dereference it, and
        /// the copy constructor does not carry it over.
        /// </summary>
        protected MasterRepository _masters;

        public int Id { get; set; }
        public int ImageId { get; set; }
        public double? Speed { get; set; }
        public string Name { get; set; }
        public string[] Voices { get; set; }
        public RewardPlan[] Rewards { get; set; }
        public int? DramaId { get; set; }
        public CityNpcCondition[] Conditions { get; set; }
        public int? UniqueGroupId { get; set; }
        public int[] AppearanceBuildingMasterIds { get; set; }
        public int[] DisappearanceBuildingMasterIds { get; set; }
        /// <summary>
        /// Base weight scaled by GetActualWeight. It is internal, yet it is still serialized as
        /// field 11 through the accessor.
        /// </summary>
        internal int Weight { get; set; }
        public bool? IsEnable { get; set; }

        public CityWalkerMaster() { }

        /// <summary>
        /// Sequences are copied into new arrays, and rewards and conditions are deep-cloned through
        /// DeepClone, so the new instance shares no element objects with the caller. A null
        /// sequence leaves its property null rather than empty.
        /// </summary>
        public CityWalkerMaster(int id, int imageId, double? speed, string name, IEnumerable<string> voices, IEnumerable<RewardPlan> rewards, int? dramaId, IEnumerable<CityNpcCondition> conditions, int? uniqueGroupId, IEnumerable<int> appearanceBuildingMasterIds, IEnumerable<int> disappearanceBuildingMasterIds, int weight, bool? isEnable)
        {
            Id = id;
            ImageId = imageId;
            Speed = speed;
            Name = name;
            if (voices != null) Voices = voices.ToArray();
            if (rewards != null) Rewards = rewards.Select(r => r.DeepClone()).ToArray();
            DramaId = dramaId;
            if (conditions != null) Conditions = conditions.Select(c => c.DeepClone()).ToArray();
            UniqueGroupId = uniqueGroupId;
            if (appearanceBuildingMasterIds != null) AppearanceBuildingMasterIds = appearanceBuildingMasterIds.ToArray();
            if (disappearanceBuildingMasterIds != null) DisappearanceBuildingMasterIds = disappearanceBuildingMasterIds.ToArray();
            Weight = weight;
            IsEnable = isEnable;
        }

        /// <summary>
        /// Copies every record field through the main constructor, so the clone gets its own arrays
        /// and cloned rewards and conditions. It has no repository until SetRepository is called on
        /// it.
        /// </summary>
        public CityWalkerMaster(CityWalkerMaster x)
            : this(x.Id, x.ImageId, x.Speed, x.Name, x.Voices, x.Rewards, x.DramaId, x.Conditions, x.UniqueGroupId, x.AppearanceBuildingMasterIds, x.DisappearanceBuildingMasterIds, x.Weight, x.IsEnable)
        {
        }

        static CityWalkerMaster()
        {
            // The indices registered here must match the case labels in Get and Set; a field added
            // to one but not the other would be silently skipped or returned as null. New is
            // registered as the factory for empty instances that the accessor then fills.
            TypeRepository.Register(typeof(CityWalkerMaster), new ComplexTypeInfo(typeof(CityWalkerMaster), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(int), "id", 0),
                new RecordFieldInfo(typeof(int), "image_id", 1),
                new RecordFieldInfo(typeof(double?), "speed", 2),
                new RecordFieldInfo(typeof(string), "name", 3),
                new RecordFieldInfo(typeof(string[]), "voices", 4),
                new RecordFieldInfo(typeof(RewardPlan[]), "rewards", 5),
                new RecordFieldInfo(typeof(int?), "drama_id", 6),
                new RecordFieldInfo(typeof(CityNpcCondition[]), "conditions", 7),
                new RecordFieldInfo(typeof(int?), "unique_group_id", 8),
                new RecordFieldInfo(typeof(int[]), "appearance_building_master_ids", 9),
                new RecordFieldInfo(typeof(int[]), "disappearance_building_master_ids", 10),
                new RecordFieldInfo(typeof(int), "weight", 11),
                new RecordFieldInfo(typeof(bool?), "is_enable", 12),
            }, -1125304044, new Func<object>(New), (Func<object, IRecordAccessor>)null));
        }

        /// <summary>
        /// Parameterless factory handed to the type registration above.
        /// </summary>
        private static CityWalkerMaster New() { return new CityWalkerMaster(); }

        /// <summary>
        /// Maps each registered index to its property, boxing value types. Any index outside 0 to
        /// 12 returns null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return ImageId;
                case 2: return Speed;
                case 3: return Name;
                case 4: return Voices;
                case 5: return Rewards;
                case 6: return DramaId;
                case 7: return Conditions;
                case 8: return UniqueGroupId;
                case 9: return AppearanceBuildingMasterIds;
                case 10: return DisappearanceBuildingMasterIds;
                case 11: return Weight;
                case 12: return IsEnable;
                default: return null;
            }
        }

        /// <summary>
        /// Casts value straight to the field's type, so a value of the wrong type throws, and a
        /// null for Id, ImageId or Weight fails to unbox. Arrays are assigned as given, not copied.
        /// Unknown indices are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: ImageId = (int)value; break;
                case 2: Speed = (double?)value; break;
                case 3: Name = (string)value; break;
                case 4: Voices = (string[])value; break;
                case 5: Rewards = (RewardPlan[])value; break;
                case 6: DramaId = (int?)value; break;
                case 7: Conditions = (CityNpcCondition[])value; break;
                case 8: UniqueGroupId = (int?)value; break;
                case 9: AppearanceBuildingMasterIds = (int[])value; break;
                case 10: DisappearanceBuildingMasterIds = (int[])value; break;
                case 11: Weight = (int)value; break;
                case 12: IsEnable = (bool?)value; break;
            }
        }

        /// <summary>
        /// Stores the repository and passes it on to every reward plan. Conditions are not given
        /// it, because they receive a SyncRepository as an argument to IsEnough instead.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Rewards != null) DependentExtensions.SetRepository<RewardPlan, MasterRepository>(Rewards, repository);
        }
        
         /// <summary>
        /// 関連するドラマのマスター
        /// </summary>
        public DramaMaster DramaMaster { get { return _masters.GetDrama(DramaId); } }
        /// <summary>
        /// Exposes the int Id through an explicit conversion to Identity for IIdentifiable.
        /// </summary>
        Identity IIdentifiable.Id { get { return (Identity)Id; } }
    }
#endregion

#region CityNode
    /// <summary>街中のグラフの点</summary>
    public class CityNode: INode, IRecordAccessor, IIdentifiable
    {
        /// <summary>
        /// The INode members forward to the public properties, so graph code that works through
        /// INode sees the same id, terminal flag and successor list.
        /// </summary>
        int INode.Id { get { return Id; } }
        bool INode.IsTerminal { get { return IsTerminal; } }
        System.Collections.Generic.IEnumerable<int> INode.NextIds { get { return NextIds; } }
        /// <summary>
        /// Narrows the double coordinates to float for NodePosition, so very large or very precise
        /// values lose precision. Order is passed through unchanged.
        /// </summary>
        public NodePosition ToNodePosition() {
            return new NodePosition((float)X, (float)Y, Order);
        }

        public int Id { get; set; }
        public int[] NextIds { get; set; }
        public bool IsTerminal { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public int Order { get; set; }

        public CityNode() { }

        /// <summary>
        /// nextIds is copied into a new array. A null argument leaves NextIds null, so callers of
        /// INode.NextIds may get null.
        /// </summary>
        public CityNode(int id, IEnumerable<int> nextIds, bool isTerminal, double x, double y, int order)
        {
            Id = id;
            if (nextIds != null) NextIds = nextIds.ToArray();
            IsTerminal = isTerminal;
            X = x;
            Y = y;
            Order = order;
        }

        /// <summary>
        /// Copy constructor; NextIds is re-copied, so the two nodes do not share the array.
        /// </summary>
        public CityNode(CityNode x) : this(x.Id, x.NextIds, x.IsTerminal, x.X, x.Y, x.Order) { }

        static CityNode()
        {
            // Field indices 0 to 5 here must line up with the Get and Set switches below.
            TypeRepository.Register(typeof(CityNode), new ComplexTypeInfo(typeof(CityNode), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(int), "id", 0),
                new RecordFieldInfo(typeof(int[]), "next_ids", 1),
                new RecordFieldInfo(typeof(bool), "is_terminal", 2),
                new RecordFieldInfo(typeof(double), "x", 3),
                new RecordFieldInfo(typeof(double), "y", 4),
                new RecordFieldInfo(typeof(int), "order", 5),
            }, 851486706, new Func<object>(New), (Func<object, IRecordAccessor>)null));
        }

        private static CityNode New() { return new CityNode(); }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return NextIds;
                case 2: return IsTerminal;
                case 3: return X;
                case 4: return Y;
                case 5: return Order;
                default: return null;
            }
        }

        /// <summary>
        /// Direct casts: a null or wrongly typed value for an int, bool or double field throws, and
        /// unknown indices are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: NextIds = (int[])value; break;
                case 2: IsTerminal = (bool)value; break;
                case 3: X = (double)value; break;
                case 4: Y = (double)value; break;
                case 5: Order = (int)value; break;
            }
        }

        Identity IIdentifiable.Id { get { return (Identity)Id; } }
    }
#endregion

#region CityNpcCondition
    /// <summary>CityNpc条件の抽象クラス</summary>
    public abstract class CityNpcCondition: IRecordAccessor
    {
        /// <summary>
        /// isRead is three-valued; each subclass decides how true, false and null affect the check,
        /// and some subclasses ignore it.
        /// </summary>
        public abstract bool IsEnough(SyncRepository repository, bool? isRead);

        /// <summary>
        /// The base returns the enum's default value; each subclass overrides this with its own
        /// type.
        /// </summary>
        public virtual CityNpcConditionType Discriminator { get { return default(CityNpcConditionType); } }

        public CityNpcCondition() { }

        /// <summary>
        /// The base has no state, so the argument is ignored.
        /// </summary>
        public CityNpcCondition(CityNpcCondition x) : this() { }

        /// <summary>
        /// Builds an empty subclass for a discriminator so its fields can be filled afterwards.
        /// Values not listed fall through to a Stronghold condition rather than failing.
        /// </summary>
        public static CityNpcCondition New(CityNpcConditionType disc)
        {
            switch(disc)
            {
                case CityNpcConditionType.Stronghold: return new CityNpcConditionStronghold();
                case CityNpcConditionType.NpcMessage: return new CityNpcConditionNpcMessage();
                case CityNpcConditionType.WorldAbility: return new CityNpcConditionWorldAbility();
                case CityNpcConditionType.ValiantTemplate: return new CityNpcConditionValiantTemplate();
            }
            return new CityNpcConditionStronghold();
        }

        static CityNpcCondition()
        {
            // Registers the abstract base with no fields of its own, together with all four
            // concrete subclasses as its children. Each child also registers itself with a
            // distinct tag, 1 to 4 in the order listed here.
            var childTypes = new Type[]
            {
                typeof(CityNpcConditionStronghold),
                typeof(CityNpcConditionNpcMessage),
                typeof(CityNpcConditionWorldAbility),
                typeof(CityNpcConditionValiantTemplate),
            };
            TypeRepository.Register(typeof(CityNpcCondition), new MergedBaseTypeInfo(typeof(CityNpcCondition), new RecordFieldInfo[0], -1337256352, childTypes, (Func<object, IRecordAccessor>)null));
        }

        private static CityNpcCondition New() { return null; }

        /// <summary>
        /// The base carries no fields, so Get yields null and Set does nothing for any index.
        /// </summary>
        object IRecordAccessor.Get(int index) { return null; }

        void IRecordAccessor.Set(int index, object value) { }
    }
    public class CityNpcConditionStronghold : CityNpcCondition, IRecordAccessor {
        /// <summary>
        /// Reads the grade of the building registered under the stronghold master id; a missing
        /// building counts as grade 0. Below MinGrade always fails. When isRead is explicitly
        /// false, only the lower bound applies; for true or null, the grade must also be at most
        /// MaxGrade. With Min 2 and Max 4: grade 5 passes only when isRead is false, and grade 1
        /// fails in every case.
        /// </summary>
        public override bool IsEnough(SyncRepository repository, bool? isRead)
        {
            var building = repository.BuildingRepository.GetBuilding(repository.Masters.StrongholdMasterId);
            var grade = building?.Grade ?? 0;

            if (MinGrade > grade)
                return false;

            if (isRead.HasValue && !isRead.Value)
                return true;

            return MaxGrade >= grade;
        }

        public override CityNpcConditionType Discriminator { get { return CityNpcConditionType.Stronghold; } }

        public int MinGrade { get; set; }
        public int MaxGrade { get; set; }

        public CityNpcConditionStronghold() { }

        public CityNpcConditionStronghold(int minGrade, int maxGrade)
        {
            MinGrade = minGrade;
            MaxGrade = maxGrade;
        }

        public CityNpcConditionStronghold(CityNpcConditionStronghold x) : this(x.MinGrade, x.MaxGrade) { }

        static CityNpcConditionStronghold()
        {
            // Registered as child tag 1 of the merged CityNpcCondition type, with min_grade at
            // index 0 and max_grade at index 1.
            TypeRepository.Register(typeof(CityNpcConditionStronghold), new MergedChildTypeInfo(typeof(CityNpcConditionStronghold), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(int), "min_grade", 0),
                new RecordFieldInfo(typeof(int), "max_grade", 1),
            }, 651746968, new Func<object>(New), (int?)1, (Func<object, IRecordAccessor>)null));
        }

        private static CityNpcConditionStronghold New() { return new CityNpcConditionStronghold(); }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return MinGrade;
                case 1: return MaxGrade;
            }
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: MinGrade = (int)value; break;
                case 1: MaxGrade = (int)value; break;
            }
        }
    }
    public class CityNpcConditionNpcMessage : CityNpcCondition, IRecordAccessor {
        /// <summary>
        /// A true isRead passes at once. For false or null, the condition passes only when the
        /// read-info inventory holds an entry whose identity equals RequiredId. The cast selects
        /// the IInventory&lt;CityWalkerReadInfo&gt; view to get GetItem.
        /// </summary>
        public override bool IsEnough(SyncRepository repository, bool? isRead) { 
            if (isRead.GetValueOrDefault())
                return true;
            return ((IInventory<CityWalkerReadInfo>)repository.CityWalkerReadInfos).GetItem((Identity)RequiredId) != null;
        }

        public override CityNpcConditionType Discriminator { get { return CityNpcConditionType.NpcMessage; } }

        public int RequiredId { get; set; }

        public CityNpcConditionNpcMessage() { }

        public CityNpcConditionNpcMessage(int requiredId)
        {
            RequiredId = requiredId;
        }

        public CityNpcConditionNpcMessage(CityNpcConditionNpcMessage x) : this(x.RequiredId) { }

        static CityNpcConditionNpcMessage()
        {
            TypeRepository.Register(typeof(CityNpcConditionNpcMessage), new MergedChildTypeInfo(typeof(CityNpcConditionNpcMessage), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(int), "required_id", 0),
            }, 1485431402, new Func<object>(New), (int?)2, (Func<object, IRecordAccessor>)null));
        }

        private static CityNpcConditionNpcMessage New() { return new CityNpcConditionNpcMessage(); }

        /// <summary>
        /// Only index 0 maps to a field; any other index yields null, and Set ignores it.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            if (index == 0)
                return RequiredId;
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            if (index != 0)
                return;
            RequiredId = (int)value;
        }
    }
    public class CityNpcConditionWorldAbility : CityNpcCondition, IRecordAccessor {
        /// <summary>
        /// Ignores isRead. A null Positive counts as false. With no world ability, only the
        /// negative form passes. With an ability, the positive form needs MasterId to match it and
        /// the negative form needs it to differ. For MasterId 7: an ability of 7 passes when
        /// Positive is true, and an ability of 9 passes only when Positive is false or null.
        /// </summary>
        public override bool IsEnough(SyncRepository repository, bool? isRead) { 
            var ability = repository.WorldAbility.Item;
            bool logic = Positive.GetValueOrDefault();
            if (ability == null && logic == false)
                return true;
            if (ability != null)
            {
                if (logic && MasterId == ability.MasterId)
                    return true;
                if (!logic && MasterId != ability.MasterId)
                    return true;
            }

            return false;
        }

        public override CityNpcConditionType Discriminator { get { return CityNpcConditionType.WorldAbility; } }

        public int MasterId { get; set; }
        public bool? Positive { get; set; }

        public CityNpcConditionWorldAbility() { }

        public CityNpcConditionWorldAbility(int masterId, bool? positive)
        {
            MasterId = masterId;
            Positive = positive;
        }

        public CityNpcConditionWorldAbility(CityNpcConditionWorldAbility x) : this(x.MasterId, x.Positive) { }

        static CityNpcConditionWorldAbility()
        {
            // Child tag 3; a null positive value deserializes as the negative form through
            // GetValueOrDefault in IsEnough.
            TypeRepository.Register(typeof(CityNpcConditionWorldAbility), new MergedChildTypeInfo(typeof(CityNpcConditionWorldAbility), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(int), "master_id", 0),
                new RecordFieldInfo(typeof(bool?), "positive", 1),
            }, -1384794773, new Func<object>(New), (int?)3, (Func<object, IRecordAccessor>)null));
        }

        private static CityNpcConditionWorldAbility New() { return new CityNpcConditionWorldAbility(); }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return MasterId;
                case 1: return Positive;
            }
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: MasterId = (int)value; break;
                case 1: Positive = (bool?)value; break;
            }
        }
    }
    public class CityNpcConditionValiantTemplate : CityNpcCondition, IRecordAccessor {
        /// <summary>
        /// Same rule as CityNpcConditionWorldAbility, applied to the current hero's template id;
        /// isRead is ignored. With no hero, only the negative form passes. With a hero whose
        /// TemplateId equals this one, only the positive form passes.
        /// </summary>
        public override bool IsEnough(SyncRepository repository, bool? isRead) { 
            var hero = repository.Hero.Item;

            bool logic = Positive.GetValueOrDefault();
            if (hero == null && logic == false)
                return true;
            if (hero != null)
            {
                var templateId = hero.Info.TemplateId;
                if (logic && TemplateId == templateId)
                    return true;
                if (!logic && TemplateId != templateId)
                    return true;
            }

            return false;
        }

        public override CityNpcConditionType Discriminator { get { return CityNpcConditionType.ValiantTemplate; } }

        public int TemplateId { get; set; }
        public bool? Positive { get; set; }

        public CityNpcConditionValiantTemplate() { }

        public CityNpcConditionValiantTemplate(int templateId, bool? positive)
        {
            TemplateId = templateId;
            Positive = positive;
        }

        public CityNpcConditionValiantTemplate(CityNpcConditionValiantTemplate x) : this(x.TemplateId, x.Positive) { }

        static CityNpcConditionValiantTemplate()
        {
            // Child tag 4, with template_id at index 0 and positive at index 1.
            TypeRepository.Register(typeof(CityNpcConditionValiantTemplate), new MergedChildTypeInfo(typeof(CityNpcConditionValiantTemplate), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(int), "template_id", 0),
                new RecordFieldInfo(typeof(bool?), "positive", 1),
            }, 2072946109, new Func<object>(New), (int?)4, (Func<object, IRecordAccessor>)null));
        }

        private static CityNpcConditionValiantTemplate New() { return new CityNpcConditionValiantTemplate(); }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return TemplateId;
                case 1: return Positive;
            }
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: TemplateId = (int)value; break;
                case 1: Positive = (bool?)value; break;
            }
        }
    }

#endregion

    /// <summary>
    /// Holds the player's colosseum state as received, and uses the SyncRepository's clock to work
    /// out expiry and the remaining visit time.
    /// </summary>
    public class ColosseumInfo : IExpiration, IRecordAccessor, IDependent<SyncRepository> {
        /// <summary>
        /// Set only by SetRepository. IsExpired and RemainingVisitTime read its Time, so they fail
        /// until it is assigned.
        /// </summary>
        protected SyncRepository _inventories;

        private DateTimeOffset CurrentServerTime
        {
            get { return _inventories.Time.CurrentServerTime; }
        }

        /// <summary>
        /// With no visiting limit, the info never expires, because the date falls back to
        /// ExpirationExtensions.Eternal.
        /// </summary>
        public DateTimeOffset ExpiredDate { get { return VisitingLimitDate ?? ExpirationExtensions.Eternal; } }

        /// <summary>
        /// Delegates to ExpirationExtensions, comparing ExpiredDate against the repository's time
        /// source.
        /// </summary>
        public bool IsExpired { get { return ExpirationExtensions.IsExpired(this, _inventories.Time); } }
        
        /// <summary>
        /// コロシアムに訪問できる残りの時間を取得する
        /// コロシアムに行けない場合はnullを返す
        /// </summary>
        public TimeSpan? RemainingVisitTime
        {
            get
            {
                // Null when there is no limit or it has already passed; otherwise the limit minus
                // the current server time. A limit at 12:30 with the server time at 12:00 gives 30
                // minutes.
                return VisitingLimitDate.HasValue && !IsExpired
                    ? VisitingLimitDate.Value - _inventories.Time.CurrentServerTime
                    : default(TimeSpan?);
            }
        }

        // コロシアムへの移動中かどうか
        public bool IsTeleporting
        {
            get
            {
                // True for exactly these four user states and false for every other value.
                return
                    ColosseumStateForUser == ColosseumStateForUser.NotTeleported ||
                    ColosseumStateForUser == ColosseumStateForUser.WaitingForTeleport ||
                    ColosseumStateForUser == ColosseumStateForUser.WaitingForReturn ||
                    ColosseumStateForUser == ColosseumStateForUser.TeleportedFromLocal;
            }
        }

        public ColosseumState ColosseumState { get; set; }
        public ColosseumStateForUser ColosseumStateForUser { get; set; }
        /// <summary>
        /// Stored value as received. ColosseumStateForUserExtensions.CanCancelTeleport instead
        /// works out the same answer from the state, and nothing here keeps the two in step.
        /// </summary>
        public bool CanCancelTeleport { get; set; }
        public bool CanReturnFromColosseum { get; set; }
        public int? WaitPersons { get; set; }
        public int? WaitPersonsBeforeMe { get; set; }
        public DateTimeOffset? VisitingLimitDate { get; set; }

        public ColosseumInfo() { }

        /// <summary>
        /// Plain field assignment; the repository is not part of the record and is not set here.
        /// </summary>
        public ColosseumInfo(ColosseumState colosseumState, ColosseumStateForUser colosseumStateForUser, bool canCancelTeleport, bool canReturnFromColosseum, int? waitPersons, int? waitPersonsBeforeMe, DateTimeOffset? visitingLimitDate)
        {
            ColosseumState = colosseumState;
            ColosseumStateForUser = colosseumStateForUser;
            CanCancelTeleport = canCancelTeleport;
            CanReturnFromColosseum = canReturnFromColosseum;
            WaitPersons = waitPersons;
            WaitPersonsBeforeMe = waitPersonsBeforeMe;
            VisitingLimitDate = visitingLimitDate;
        }

        /// <summary>
        /// The copy has no repository until SetRepository is called, so its IsExpired and
        /// RemainingVisitTime cannot be used before then.
        /// </summary>
        public ColosseumInfo(ColosseumInfo x)
            : this(x.ColosseumState, x.ColosseumStateForUser, x.CanCancelTeleport, x.CanReturnFromColosseum, x.WaitPersons, x.WaitPersonsBeforeMe, x.VisitingLimitDate)
        {
        }

        static ColosseumInfo()
        {
            // Enum fields are registered with their enum types at indices 0 and 1; the Get and Set
            // switches below must use the same order.
            TypeRepository.Register(typeof(ColosseumInfo), new ComplexTypeInfo(typeof(ColosseumInfo), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(ColosseumState), "colosseum_state", 0),
                new RecordFieldInfo(typeof(ColosseumStateForUser), "colosseum_state_for_user", 1),
                new RecordFieldInfo(typeof(bool), "can_cancel_teleport", 2),
                new RecordFieldInfo(typeof(bool), "can_return_from_colosseum", 3),
                new RecordFieldInfo(typeof(int?), "wait_persons", 4),
                new RecordFieldInfo(typeof(int?), "wait_persons_before_me", 5),
                new RecordFieldInfo(typeof(DateTimeOffset?), "visiting_limit_date", 6),
            }, 985783517, new Func<object>(New), (Func<object, IRecordAccessor>)null));
        }

        private static ColosseumInfo New() { return new ColosseumInfo(); }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return ColosseumState;
                case 1: return ColosseumStateForUser;
                case 2: return CanCancelTeleport;
                case 3: return CanReturnFromColosseum;
                case 4: return WaitPersons;
                case 5: return WaitPersonsBeforeMe;
                case 6: return VisitingLimitDate;
                default: return null;
            }
        }

        /// <summary>
        /// Casts must match the registered types: a null for the enum or bool fields fails to
        /// unbox. Unknown indices are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: ColosseumState = (ColosseumState)value; break;
                case 1: ColosseumStateForUser = (ColosseumStateForUser)value; break;
                case 2: CanCancelTeleport = (bool)value; break;
                case 3: CanReturnFromColosseum = (bool)value; break;
                case 4: WaitPersons = (int?)value; break;
                case 5: WaitPersonsBeforeMe = (int?)value; break;
                case 6: VisitingLimitDate = (DateTimeOffset?)value; break;
            }
        }

        /// <summary>
        /// Stores the repository that provides the clock for the expiry members.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
        }
    }

    public static class ColosseumStateForUserExtensions
    {
        /// <summary>
        /// 現在コロシアムへの移動をキャンセルできる状態かどうか?
        /// </summary>
        public static bool CanCancelTeleport(this ColosseumStateForUser state)
        {
            // True only for WaitingForTeleport and WaitingForReturn, which are two of the four
            // states that IsTeleporting reports as true.
            switch (state)
            {
                case ColosseumStateForUser.WaitingForTeleport:
                case ColosseumStateForUser.WaitingForReturn:
                    return true;
                default:
                    return false;
            }
        }
    }
}
