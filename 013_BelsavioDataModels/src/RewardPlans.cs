/*
 * Defines the concrete reward kinds: equipment, material, enhancer, treasure box, alliance gift,
 * user icon, story unlock, valiant unlock and experience. Each is a RewardPlan that holds a
 * Quantity plus the ids it needs. Each class's static constructor registers a field table and a
 * factory with TypeRepository. The index-based Get/Set and GetNumber/SetNumber accessors read and
 * write the same fields by the table's indices, so the two must stay in step. Classes implementing
 * IDependent receive a MasterRepository through SetRepository, and some pass it on via With to the
 * inventory objects they build. Their master-data properties look the id up again on every access.
 */
using System;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    /// <summary>
    /// Equipment reward identified by MasterId and Grade. Quantity is stored and serialized, but
    /// GetEquipment builds a single item from MasterId and Grade and does not use Quantity.
    /// </summary>
    public class RewardPlanEquipment : RewardPlan, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        public override string Name => EquipmentMaster.Info.Name;

        /// <summary>
        /// The effect plays from rarity 3 up. For example, rarity 2 gives false and rarity 3 gives
        /// true.
        /// </summary>
        public override bool CanPlayEffect() => EquipmentMaster.Rarity >= 3;

        public int ImageId => EquipmentMaster.Info.ImageId;

        /// <summary>
        /// Builds an Equipment with the caller-supplied id, this plan's MasterId and Grade, and one
        /// empty enhancer slot per slot in the master. For example, EnhancerSlot 3 gives Range(0,
        /// 3), which yields 0, 1 and 2, so there are three slots. A master with 0 slots gives an
        /// empty array, and a negative count makes Enumerable.Range throw
        /// ArgumentOutOfRangeException. The repository stored by SetRepository is attached through
        /// With, so call SetRepository first.
        /// </summary>
        public Equipment GetEquipment(int id)
        {
            // Select runs the lambda once per element, so every slot is a separate EnhancerSlot
            // instance rather than one shared object.
            var enhancerSlots =
                Enumerable.Range(0, EquipmentMaster.EnhancerSlot).Select(_ => new EnhancerSlot()).ToArray();
            return new Equipment(id, MasterId, Grade, enhancerSlots, null).With(_masters);
        }

        /// <summary>
        /// Unlike material or treasure box order, equipment order depends on Grade, so the same
        /// master at two grades can sort differently.
        /// </summary>
        public override long Order => EquipmentMaster.GetOrder(Grade);

        public override RewardPlanType Discriminator => RewardPlanType.Equipment;

        public int MasterId { get; set; }

        public int Grade { get; set; }

        /// <summary>
        /// Parameterless constructor used by the factory registered below. MasterId and Grade stay
        /// 0 until the record accessors fill them.
        /// </summary>
        public RewardPlanEquipment()
        {
        }

        public RewardPlanEquipment(long quantity, int masterId, int grade)
        {
            Quantity = quantity;
            MasterId = masterId;
            Grade = grade;
        }

        /// <summary>
        /// A static constructor runs once, before the first instance or static member of this type
        /// is used. Registration therefore happens on first use of the class. The indices 0 to 2 in
        /// this table are the same case numbers that Get, Set, GetNumber and SetNumber switch on.
        /// </summary>
        static RewardPlanEquipment()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(long), "quantity", 0, true),
                new RecordFieldInfo(typeof(int), "master_id", 1, true),
                new RecordFieldInfo(typeof(int), "grade", 2, true),
            };
            // Pairs the field table with a factory that calls the parameterless constructor. Each
            // class in this file passes its own pair of integer constants here, and none are
            // repeated across the classes.
            TypeRepository.Register(typeof(RewardPlanEquipment),
                new MergedChildTypeInfo(typeof(RewardPlanEquipment), fields, -850848112,
                    () => new RewardPlanEquipment(), 4, null));
        }

        /// <summary>
        /// Returns the field boxed as its declared type: long for index 0 and int for 1 and 2. Any
        /// other index yields null rather than throwing.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Quantity;
                case 1: return MasterId;
                case 2: return Grade;
                default: return null;
            }
        }

        /// <summary>
        /// Numeric view of the same fields. An index outside 0 to 2 yields default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (Number)Quantity;
                case 1: return (Number)MasterId;
                case 2: return (Number)Grade;
                default: return default(Number);
            }
        }

        /// <summary>
        /// These are unboxing casts, so value must be boxed as exactly that type. A boxed int
        /// passed for index 0 throws InvalidCastException. Indices outside the table are silently
        /// ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Quantity = (long)value; break;
                case 1: MasterId = (int)value; break;
                case 2: Grade = (int)value; break;
            }
        }

        /// <summary>
        /// Converts through Number's explicit conversions. How an out-of-range value narrows to int
        /// is decided by Number, not here.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: Quantity = (long)value; break;
                case 1: MasterId = (int)value; break;
                case 2: Grade = (int)value; break;
            }
        }

        /// <summary>
        /// Stores the repository that GetEquipment hands to the new Equipment via With.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) => _masters = repository;

        /// <summary>
        /// Resolved from MasterId on each access, with nothing cached here. Name, ImageId,
        /// CanPlayEffect and Order all go through this lookup.
        /// </summary>
        public EquipmentMaster EquipmentMaster => MasterRepository.GetEquipment(MasterId);
    }

    /// <summary>
    /// Material reward keyed by MasterId only. Unlike equipment, the built Material carries this
    /// plan's Quantity.
    /// </summary>
    public class RewardPlanMaterial : RewardPlan, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        public override string Name => MaterialMaster.Info.Name;

        /// <summary>
        /// Same threshold as equipment: true only for rarity 3 or higher.
        /// </summary>
        public override bool CanPlayEffect() => MaterialMaster.Rarity >= 3;

        public int ImageId => MaterialMaster.Info.ImageId;

        public Material GetMaterial() => new Material(MasterId, Quantity).With(_masters);

        /// <summary>
        /// Reads the inventory holder for this MasterId and projects it to a quantity. When the
        /// holder has no item, the null-conditional makes it read as 0.
        /// </summary>
        public override INotifyItemChangedItem<long> QuantityInInventory(SyncRepository inventory) =>
            inventory.Materials.GetItemHolder(MasterId).Select(x => x?.Quantity ?? 0);

        public override long Order => MaterialMaster.Order;

        public override RewardPlanType Discriminator => RewardPlanType.Material;

        public int MasterId { get; set; }

        public RewardPlanMaterial()
        {
        }

        public RewardPlanMaterial(long quantity, int masterId)
        {
            Quantity = quantity;
            MasterId = masterId;
        }

        /// <summary>
        /// Two fields, so the accessors below handle indices 0 and 1 only.
        /// </summary>
        static RewardPlanMaterial()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(long), "quantity", 0, true),
                new RecordFieldInfo(typeof(int), "master_id", 1, true),
            };
            TypeRepository.Register(typeof(RewardPlanMaterial),
                new MergedChildTypeInfo(typeof(RewardPlanMaterial), fields, -1610967346,
                    () => new RewardPlanMaterial(), 5, null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Quantity;
                case 1: return MasterId;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (Number)Quantity;
                case 1: return (Number)MasterId;
                default: return default(Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Quantity = (long)value; break;
                case 1: MasterId = (int)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: Quantity = (long)value; break;
                case 1: MasterId = (int)value; break;
            }
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) => _masters = repository;

        public MaterialMaster MaterialMaster => MasterRepository.GetMaterial(MasterId);
    }

    /// <summary>
    /// Enhancer reward identified by MasterId and Grade, carrying Quantity into the built Enhancer.
    /// </summary>
    public class RewardPlanEnhancer : RewardPlan, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        public override string Name => EnhancerMaster.Info.Name;

        /// <summary>
        /// Enhancers always play the effect, whatever their rarity.
        /// </summary>
        public override bool CanPlayEffect() => true;

        public int ImageId => EnhancerMaster.Info.ImageId;

        /// <summary>
        /// Builds a new Enhancer on every call, with the stored repository attached via With.
        /// </summary>
        public Enhancer GetEnhancer() => new Enhancer(MasterId, Grade, Quantity).With(_masters);

        /// <summary>
        /// The inventory key is the Id of an Enhancer built from this plan's fields, not MasterId
        /// directly. The projection yields 0 when the holder has no item.
        /// </summary>
        public override INotifyItemChangedItem<long> QuantityInInventory(SyncRepository inventory) =>
            inventory.Enhancers.GetItemHolder(GetEnhancer().Id).Select(x => x?.Quantity ?? 0);

        /// <summary>
        /// Order depends on Grade as well as the master, as for equipment.
        /// </summary>
        public override long Order => EnhancerMaster.GetOrder(Grade);

        public override RewardPlanType Discriminator => RewardPlanType.Enhancer;

        public int MasterId { get; set; }

        public int Grade { get; set; }

        public RewardPlanEnhancer()
        {
        }

        public RewardPlanEnhancer(long quantity, int masterId, int grade)
        {
            Quantity = quantity;
            MasterId = masterId;
            Grade = grade;
        }

        /// <summary>
        /// Three fields. Grade sits at index 2, matching the switch cases below.
        /// </summary>
        static RewardPlanEnhancer()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(long), "quantity", 0, true),
                new RecordFieldInfo(typeof(int), "master_id", 1, true),
                new RecordFieldInfo(typeof(int), "grade", 2, true),
            };
            TypeRepository.Register(typeof(RewardPlanEnhancer),
                new MergedChildTypeInfo(typeof(RewardPlanEnhancer), fields, -1316962592,
                    () => new RewardPlanEnhancer(), 6, null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Quantity;
                case 1: return MasterId;
                case 2: return Grade;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (Number)Quantity;
                case 1: return (Number)MasterId;
                case 2: return (Number)Grade;
                default: return default(Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Quantity = (long)value; break;
                case 1: MasterId = (int)value; break;
                case 2: Grade = (int)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: Quantity = (long)value; break;
                case 1: MasterId = (int)value; break;
                case 2: Grade = (int)value; break;
            }
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) => _masters = repository;

        public EnhancerMaster EnhancerMaster => MasterRepository.GetEnhancer(MasterId);
    }

    /// <summary>
    /// Treasure box reward keyed by MasterId, with the rarity-3 effect threshold.
    /// </summary>
    public class RewardPlanTreasureBox : RewardPlan, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        public override string Name => TreasureBoxMaster.Info.Name;

        public override bool CanPlayEffect() => TreasureBoxMaster.Rarity >= 3;

        public int ImageId => TreasureBoxMaster.Info.ImageId;

        /// <summary>
        /// Carries Quantity into the new TreasureBox and attaches the stored repository.
        /// </summary>
        public TreasureBox GetTreasureBox() => new TreasureBox(MasterId, Quantity).With(_masters);

        /// <summary>
        /// Inventory lookup by MasterId. A missing item reads as 0.
        /// </summary>
        public override INotifyItemChangedItem<long> QuantityInInventory(SyncRepository inventory) =>
            inventory.TreasureBoxes.GetItemHolder(MasterId).Select(x => x?.Quantity ?? 0);

        public override long Order => TreasureBoxMaster.Order;

        public override RewardPlanType Discriminator => RewardPlanType.TreasureBox;

        public int MasterId { get; set; }

        public RewardPlanTreasureBox()
        {
        }

        public RewardPlanTreasureBox(long quantity, int masterId)
        {
            Quantity = quantity;
            MasterId = masterId;
        }

        static RewardPlanTreasureBox()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(long), "quantity", 0, true),
                new RecordFieldInfo(typeof(int), "master_id", 1, true),
            };
            TypeRepository.Register(typeof(RewardPlanTreasureBox),
                new MergedChildTypeInfo(typeof(RewardPlanTreasureBox), fields, -308249877,
                    () => new RewardPlanTreasureBox(), 7, null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Quantity;
                case 1: return MasterId;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (Number)Quantity;
                case 1: return (Number)MasterId;
                default: return default(Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Quantity = (long)value; break;
                case 1: MasterId = (int)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: Quantity = (long)value; break;
                case 1: MasterId = (int)value; break;
            }
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) => _masters = repository;

        public TreasureBoxMaster TreasureBoxMaster => MasterRepository.GetTreasureBox(MasterId);
    }

    /// <summary>
    /// Alliance gift reward. Name and Order come straight from its master, which is looked up on
    /// each access.
    /// </summary>
    public class RewardPlanAllianceGift : RewardPlan, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        /// <summary>
        /// Reads Name directly from the master rather than from an Info sub-object as the other
        /// master-backed kinds do.
        /// </summary>
        public override string Name => AllianceGiftMaster.Name;

        public override long Order => AllianceGiftMaster.Order;

        public override RewardPlanType Discriminator => RewardPlanType.AllianceGift;

        public int MasterId { get; set; }

        public RewardPlanAllianceGift()
        {
        }

        public RewardPlanAllianceGift(long quantity, int masterId)
        {
            Quantity = quantity;
            MasterId = masterId;
        }

        static RewardPlanAllianceGift()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(long), "quantity", 0, true),
                new RecordFieldInfo(typeof(int), "master_id", 1, true),
            };
            TypeRepository.Register(typeof(RewardPlanAllianceGift),
                new MergedChildTypeInfo(typeof(RewardPlanAllianceGift), fields, 1053531088,
                    () => new RewardPlanAllianceGift(), 8, null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Quantity;
                case 1: return MasterId;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (Number)Quantity;
                case 1: return (Number)MasterId;
                default: return default(Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Quantity = (long)value; break;
                case 1: MasterId = (int)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: Quantity = (long)value; break;
                case 1: MasterId = (int)value; break;
            }
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) => _masters = repository;

        public AllianceGiftMaster AllianceGiftMaster => MasterRepository.GetAllianceGift(MasterId);
    }

    /// <summary>
    /// User icon reward. It holds the Icon object itself instead of an id, so it needs no
    /// MasterRepository and does not implement IDependent.
    /// </summary>
    public class RewardPlanUserIcon : RewardPlan, IRecordAccessor, IRecordNumberAccessor
    {
        /// <summary>
        /// Name and Order dereference Icon. A plan created by the parameterless constructor throws
        /// NullReferenceException here until index 1 is set.
        /// </summary>
        public override string Name => Icon.Name;

        public override long Order => Icon.Order;

        public override RewardPlanType Discriminator => RewardPlanType.UserIcon;

        public Icon Icon { get; set; }

        public RewardPlanUserIcon()
        {
        }

        public RewardPlanUserIcon(long quantity, Icon icon)
        {
            Quantity = quantity;
            Icon = icon;
        }

        static RewardPlanUserIcon()
        {
            // The icon field is flagged false, and the number accessors below handle only index 0.
            // In every table in this file, the flag is true exactly for the fields that GetNumber
            // and SetNumber handle.
            var fields = new[]
            {
                new RecordFieldInfo(typeof(long), "quantity", 0, true),
                new RecordFieldInfo(typeof(Icon), "icon", 1, false),
            };
            TypeRepository.Register(typeof(RewardPlanUserIcon),
                new MergedChildTypeInfo(typeof(RewardPlanUserIcon), fields, -1965706458,
                    () => new RewardPlanUserIcon(), 9, null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Quantity;
                case 1: return Icon;
                default: return null;
            }
        }

        /// <summary>
        /// Icon has no numeric form, so every index except 0 yields default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index) =>
            index == 0 ? (Number)Quantity : default(Number);

        /// <summary>
        /// For index 1 this is a reference cast: null passes through, and an object that is not an
        /// Icon throws InvalidCastException.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Quantity = (long)value; break;
                case 1: Icon = (Icon)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            if (index == 0)
            {
                Quantity = (long)value;
            }
        }
    }

    /// <summary>
    /// Story unlock reward. Its display name is stored in the record itself rather than looked up,
    /// and ValiantTemplateMasterId selects the related template.
    /// </summary>
    public class RewardPlanStoryUnlock : RewardPlan, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        /// <summary>
        /// Name comes from the serialized DisplayName, so it can be null until index 1 is set.
        /// </summary>
        public override string Name => DisplayName;

        public ValiantTemplateMaster ValiantTemplateMaster => MasterRepository.GetValiantTemplate(ValiantTemplateMasterId);

        /// <summary>
        /// Sorts by StoryMasterId, widened from int to long. For example, story 12 orders before
        /// story 40.
        /// </summary>
        public override long Order => StoryMasterId;

        public override RewardPlanType Discriminator => RewardPlanType.StoryUnlock;

        public string DisplayName { get; set; }

        public int StoryMasterId { get; set; }

        public int ValiantTemplateMasterId { get; set; }

        public int? SkinTemplateId { get; set; }

        public RewardPlanStoryUnlock()
        {
        }

        public RewardPlanStoryUnlock(long quantity, string displayName, int storyMasterId, int valiantTemplateMasterId,
            int? skinTemplateId)
        {
            Quantity = quantity;
            DisplayName = displayName;
            StoryMasterId = storyMasterId;
            ValiantTemplateMasterId = valiantTemplateMasterId;
            SkinTemplateId = skinTemplateId;
        }

        static RewardPlanStoryUnlock()
        {
            // Only display_name is flagged false. Index 1 is therefore absent from GetNumber and
            // SetNumber, while the nullable skin_template_id stays numeric.
            var fields = new[]
            {
                new RecordFieldInfo(typeof(long), "quantity", 0, true),
                new RecordFieldInfo(typeof(string), "display_name", 1, false),
                new RecordFieldInfo(typeof(int), "story_master_id", 2, true),
                new RecordFieldInfo(typeof(int), "valiant_template_master_id", 3, true),
                new RecordFieldInfo(typeof(int?), "skin_template_id", 4, true),
            };
            TypeRepository.Register(typeof(RewardPlanStoryUnlock),
                new MergedChildTypeInfo(typeof(RewardPlanStoryUnlock), fields, -924465731,
                    () => new RewardPlanStoryUnlock(), 12, null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Quantity;
                case 1: return DisplayName;
                case 2: return StoryMasterId;
                case 3: return ValiantTemplateMasterId;
                // A SkinTemplateId with no value boxes to null, so Get returns null here just as
                // it does for an unknown index.
                case 4: return SkinTemplateId;
                default: return null;
            }
        }

        /// <summary>
        /// Index 1 is the string DisplayName, which has no numeric form, so it falls through to
        /// default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (Number)Quantity;
                case 2: return (Number)StoryMasterId;
                case 3: return (Number)ValiantTemplateMasterId;
                // Converts the nullable int through Number's conversions. What a missing skin id
                // becomes is decided by Number.
                case 4: return (Number)SkinTemplateId;
                default: return default(Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Quantity = (long)value; break;
                case 1: DisplayName = (string)value; break;
                case 2: StoryMasterId = (int)value; break;
                case 3: ValiantTemplateMasterId = (int)value; break;
                // Unboxing to int? accepts null, which leaves SkinTemplateId without a value, and
                // accepts a boxed int. Any other boxed type throws InvalidCastException.
                case 4: SkinTemplateId = (int?)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: Quantity = (long)value; break;
                case 2: StoryMasterId = (int)value; break;
                case 3: ValiantTemplateMasterId = (int)value; break;
                case 4: SkinTemplateId = (int?)value; break;
            }
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) => _masters = repository;
    }

    /// <summary>
    /// Valiant unlock reward keyed by MasterId. Its template is resolved on each access.
    /// </summary>
    public class RewardPlanValiantUnlock : RewardPlan, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        public ValiantTemplateMaster ValiantTemplateMaster => MasterRepository.GetValiantTemplate(MasterId);

        /// <summary>
        /// Order comes from the template, so reading it needs the MasterRepository lookup to
        /// resolve MasterId.
        /// </summary>
        public override long Order => ValiantTemplateMaster.Order;

        public override RewardPlanType Discriminator => RewardPlanType.ValiantUnlock;

        public int MasterId { get; set; }

        public RewardPlanValiantUnlock()
        {
        }

        public RewardPlanValiantUnlock(long quantity, int masterId)
        {
            Quantity = quantity;
            MasterId = masterId;
        }

        static RewardPlanValiantUnlock()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(long), "quantity", 0, true),
                new RecordFieldInfo(typeof(int), "master_id", 1, true),
            };
            TypeRepository.Register(typeof(RewardPlanValiantUnlock),
                new MergedChildTypeInfo(typeof(RewardPlanValiantUnlock), fields, 1076347120,
                    () => new RewardPlanValiantUnlock(), 11, null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Quantity;
                case 1: return MasterId;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (Number)Quantity;
                case 1: return (Number)MasterId;
                default: return default(Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Quantity = (long)value; break;
                case 1: MasterId = (int)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: Quantity = (long)value; break;
                case 1: MasterId = (int)value; break;
            }
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) => _masters = repository;
    }

    /// <summary>
    /// Experience reward whose only field is Quantity. It has no master data or repository.
    /// </summary>
    public class RewardPlanExp : RewardPlan, IRecordAccessor, IRecordNumberAccessor
    {
        /// <summary>
        /// Sorts by the amount itself. For example, 200 experience orders before 500.
        /// </summary>
        public override long Order => Quantity;

        public override RewardPlanType Discriminator => RewardPlanType.Exp;

        public RewardPlanExp()
        {
        }

        public RewardPlanExp(long quantity)
        {
            Quantity = quantity;
        }

        /// <summary>
        /// A single field, so every accessor below tests only index 0.
        /// </summary>
        static RewardPlanExp()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(long), "quantity", 0, true),
            };
            TypeRepository.Register(typeof(RewardPlanExp),
                new MergedChildTypeInfo(typeof(RewardPlanExp), fields, 690877743,
                    () => new RewardPlanExp(), 3, null));
        }

        /// <summary>
        /// The object cast boxes Quantity as long. Any other index returns null.
        /// </summary>
        object IRecordAccessor.Get(int index) => index == 0 ? (object)Quantity : null;

        Number IRecordNumberAccessor.GetNumber(int index) =>
            index == 0 ? (Number)Quantity : default(Number);

        /// <summary>
        /// Index 0 must receive a boxed long, and other indices are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            if (index == 0)
            {
                Quantity = (long)value;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            if (index == 0)
            {
                Quantity = (long)value;
            }
        }
    }
}
