/*
 * Defines the concrete ItemUseOption variants and a separate ItemUseVoice record. Each variant
 * carries the inherited ItemMasterId plus whatever extra data its Discriminator value calls for.
 * Each class registers itself with TypeRepository in a static constructor, giving its field names,
 * their positional indexes, a parameterless factory and further constant arguments. The explicit
 * IRecordAccessor Get and Set methods read and write those same fields by index, so the registered
 * list and both switch statements must stay in step. The runtime runs each static constructor
 * once, before the class is first instantiated or its static members used, so a variant is
 * registered only once that variant is touched.
 */
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using System.Linq;

namespace Belsavio.DataModels
{
    public class ItemUseOptionJob : ItemUseOption, IRecordAccessor
    {
        /// <summary>
        /// The value is fixed per class and held in no field, so Set can never change it; which
        /// concrete class is built decides the discriminator.
        /// </summary>
        public override ItemUseOptionType Discriminator
        {
            get { return ItemUseOptionType.Job; }
        }

        public int JobId { get; set; }

        public int JobDiscriminator { get; set; }

        public ItemUseOptionJob() {}

        public ItemUseOptionJob(int itemMasterId, int jobId, int jobDiscriminator)
        {
            ItemMasterId = itemMasterId;
            JobId = jobId;
            JobDiscriminator = jobDiscriminator;
        }

        /// <summary>
        /// Copies three ints, which are value types, so the copy shares nothing with x; a null x
        /// throws NullReferenceException on the first property read.
        /// </summary>
        public ItemUseOptionJob(ItemUseOptionJob x) : this(x.ItemMasterId, x.JobId, x.JobDiscriminator) {}

        static ItemUseOptionJob() {
            // The indexes 0 to 2 here are the numbers the Get and Set switches use, and
            // item_master_id sits at 0 in every variant in this file. Adding a property needs a
            // new entry here plus matching cases in both switches.
            TypeRepository.Register(typeof(ItemUseOptionJob), new MergedChildTypeInfo(typeof(ItemUseOptionJob), new[] {
                new RecordFieldInfo(typeof(int), "item_master_id", 0),
                new RecordFieldInfo(typeof(int), "job_id", 1),
                new RecordFieldInfo(typeof(int), "job_discriminator", 2)
            }, -1660699944, New, 4, null));
        }

        /// <summary>
        /// Handed to the registration as a method group; it yields an instance with every int at 0,
        /// ready to be filled field by field.
        /// </summary>
        private static ItemUseOptionJob New()
        {
            return new ItemUseOptionJob();
        }

        /// <summary>
        /// Returns the field boxed as object, so JobId 5 at index 1 comes back as a boxed 5; an
        /// index outside 0 to 2 gives null instead of throwing.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index) {
            case 0:
                return ItemMasterId;
            case 1:
                return JobId;
            case 2:
                return JobDiscriminator;
            default:
                return null;
            }
        }

        /// <summary>
        /// Each cast unboxes, so value must be a boxed int: null throws NullReferenceException and
        /// a boxed long throws InvalidCastException. An index outside 0 to 2 is silently ignored,
        /// leaving the object unchanged.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index) {
            case 0:
                ItemMasterId = (int)value;
                break;
            case 1:
                JobId = (int)value;
                break;
            case 2:
                JobDiscriminator = (int)value;
                break;
            }
        }
    }

    /// <summary>
    /// Carries only ItemMasterId, so its record has a single field at index 0 and every other index
    /// reads as null and writes as a no-op.
    /// </summary>
    public class ItemUseOptionNone : ItemUseOption, IRecordAccessor
    {
        public override ItemUseOptionType Discriminator
        {
            get { return ItemUseOptionType.None; }
        }

        public ItemUseOptionNone() {}

        public ItemUseOptionNone(int itemMasterId)
        {
            ItemMasterId = itemMasterId;
        }

        public ItemUseOptionNone(ItemUseOptionNone x) : this(x.ItemMasterId) {}

        static ItemUseOptionNone() {
            TypeRepository.Register(typeof(ItemUseOptionNone), new MergedChildTypeInfo(typeof(ItemUseOptionNone), new[] {
                new RecordFieldInfo(typeof(int), "item_master_id", 0)
            }, 2140737743, New, 1, null));
        }

        private static ItemUseOptionNone New()
        {
            return new ItemUseOptionNone();
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index) {
            case 0:
                return ItemMasterId;
            default:
                return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index) {
            case 0:
                ItemMasterId = (int)value;
                break;
            }
        }
    }

    public class ItemUseOptionPosition : ItemUseOption, IRecordAccessor
    {
        public override ItemUseOptionType Discriminator
        {
            get { return ItemUseOptionType.Position; }
        }

        /// <summary>
        /// Nullable, so a position option may have no world at all, which the int-typed fields of
        /// the other variants cannot express.
        /// </summary>
        public int? WorldId { get; set; }

        public PositionIndex Position { get; set; }

        public ItemUseOptionPosition() {}

        public ItemUseOptionPosition(int itemMasterId, int? worldId, PositionIndex position)
        {
            ItemMasterId = itemMasterId;
            WorldId = worldId;
            Position = position;
        }

        /// <summary>
        /// Position is passed through as is, without the DeepClone that ItemUseVoice applies to its
        /// members.
        /// </summary>
        public ItemUseOptionPosition(ItemUseOptionPosition x) : this(x.ItemMasterId, x.WorldId, x.Position) {}

        static ItemUseOptionPosition() {
            // world_id is registered as int? to match the nullable property, so Set may receive
            // null at index 1.
            TypeRepository.Register(typeof(ItemUseOptionPosition), new MergedChildTypeInfo(typeof(ItemUseOptionPosition), new[] {
                new RecordFieldInfo(typeof(int), "item_master_id", 0),
                new RecordFieldInfo(typeof(int?), "world_id", 1),
                new RecordFieldInfo(typeof(PositionIndex), "position", 2)
            }, -824812529, New, 2, null));
        }

        private static ItemUseOptionPosition New()
        {
            return new ItemUseOptionPosition();
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index) {
            case 0:
                return ItemMasterId;
            case 1:
                return WorldId;
            case 2:
                return Position;
            default:
                return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index) {
            case 0:
                ItemMasterId = (int)value;
                break;
            case 1:
                // The cast to int? accepts null and clears WorldId, unlike the int cases, which
                // throw on null.
                WorldId = (int?)value;
                break;
            case 2:
                Position = (PositionIndex)value;
                break;
            }
        }
    }

    public class ItemUseOptionRemoveEnhancer : ItemUseOption, IRecordAccessor
    {
        public override ItemUseOptionType Discriminator
        {
            get { return ItemUseOptionType.RemoveEnhancer; }
        }

        public int EquipmentId { get; set; }

        public int EnhancerId { get; set; }

        public ItemUseOptionRemoveEnhancer() {}

        public ItemUseOptionRemoveEnhancer(int itemMasterId, int equipmentId, int enhancerId)
        {
            ItemMasterId = itemMasterId;
            EquipmentId = equipmentId;
            EnhancerId = enhancerId;
        }

        /// <summary>
        /// Copies the three ints by value; equipment_id and enhancer_id take indexes 1 and 2, in
        /// the same order as the constructor parameters.
        /// </summary>
        public ItemUseOptionRemoveEnhancer(ItemUseOptionRemoveEnhancer x) : this(x.ItemMasterId, x.EquipmentId, x.EnhancerId) {}

        static ItemUseOptionRemoveEnhancer() {
            TypeRepository.Register(typeof(ItemUseOptionRemoveEnhancer), new MergedChildTypeInfo(typeof(ItemUseOptionRemoveEnhancer), new[] {
                new RecordFieldInfo(typeof(int), "item_master_id", 0),
                new RecordFieldInfo(typeof(int), "equipment_id", 1),
                new RecordFieldInfo(typeof(int), "enhancer_id", 2)
            }, -168576177, New, 6, null));
        }

        private static ItemUseOptionRemoveEnhancer New()
        {
            return new ItemUseOptionRemoveEnhancer();
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index) {
            case 0:
                return ItemMasterId;
            case 1:
                return EquipmentId;
            case 2:
                return EnhancerId;
            default:
                return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index) {
            case 0:
                ItemMasterId = (int)value;
                break;
            case 1:
                EquipmentId = (int)value;
                break;
            case 2:
                EnhancerId = (int)value;
                break;
            }
        }
    }

    public class ItemUseOptionUserRename : ItemUseOption, IRecordAccessor
    {
        public override ItemUseOptionType Discriminator
        {
            get { return ItemUseOptionType.UserRename; }
        }

        /// <summary>
        /// May be null, since neither the constructors nor Set check the value.
        /// </summary>
        public string Name { get; set; }

        public ItemUseOptionUserRename() {}

        public ItemUseOptionUserRename(int itemMasterId, string name)
        {
            ItemMasterId = itemMasterId;
            Name = name;
        }

        /// <summary>
        /// The string reference is shared with x, which is harmless because strings cannot be
        /// modified.
        /// </summary>
        public ItemUseOptionUserRename(ItemUseOptionUserRename x) : this(x.ItemMasterId, x.Name) {}

        static ItemUseOptionUserRename() {
            TypeRepository.Register(typeof(ItemUseOptionUserRename), new MergedChildTypeInfo(typeof(ItemUseOptionUserRename), new[] {
                new RecordFieldInfo(typeof(int), "item_master_id", 0),
                new RecordFieldInfo(typeof(string), "name", 1)
            }, 1965775755, New, 3, null));
        }

        private static ItemUseOptionUserRename New()
        {
            return new ItemUseOptionUserRename();
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index) {
            case 0:
                return ItemMasterId;
            case 1:
                return Name;
            default:
                return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index) {
            case 0:
                ItemMasterId = (int)value;
                break;
            case 1:
                // (string)value accepts null, so Name can be cleared through Set; a non-string
                // value throws InvalidCastException.
                Name = (string)value;
                break;
            }
        }
    }

    public class ItemUseOptionValiant : ItemUseOption, IRecordAccessor
    {
        public override ItemUseOptionType Discriminator
        {
            get { return ItemUseOptionType.Valiant; }
        }

        public int ValiantId { get; set; }

        public ItemUseOptionValiant() {}

        public ItemUseOptionValiant(int itemMasterId, int valiantId)
        {
            ItemMasterId = itemMasterId;
            ValiantId = valiantId;
        }

        public ItemUseOptionValiant(ItemUseOptionValiant x) : this(x.ItemMasterId, x.ValiantId) {}

        static ItemUseOptionValiant() {
            TypeRepository.Register(typeof(ItemUseOptionValiant), new MergedChildTypeInfo(typeof(ItemUseOptionValiant), new[] {
                new RecordFieldInfo(typeof(int), "item_master_id", 0),
                new RecordFieldInfo(typeof(int), "valiant_id", 1)
            }, -1300059966, New, 7, null));
        }

        private static ItemUseOptionValiant New()
        {
            return new ItemUseOptionValiant();
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index) {
            case 0:
                return ItemMasterId;
            case 1:
                return ValiantId;
            default:
                return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index) {
            case 0:
                ItemMasterId = (int)value;
                break;
            case 1:
                ValiantId = (int)value;
                break;
            }
        }
    }

    /// <summary>
    /// Holds ValiantId just as ItemUseOptionValiant does, but it is a separate class with its own
    /// registration and an extra template_id at index 2.
    /// </summary>
    public class ItemUseOptionValiantMetamorphose : ItemUseOption, IRecordAccessor
    {
        public override ItemUseOptionType Discriminator
        {
            get { return ItemUseOptionType.ValiantMetamorphose; }
        }

        public int ValiantId { get; set; }

        public int TemplateId { get; set; }

        public ItemUseOptionValiantMetamorphose() {}

        public ItemUseOptionValiantMetamorphose(int itemMasterId, int valiantId, int templateId)
        {
            ItemMasterId = itemMasterId;
            ValiantId = valiantId;
            TemplateId = templateId;
        }

        public ItemUseOptionValiantMetamorphose(ItemUseOptionValiantMetamorphose x) : this(x.ItemMasterId, x.ValiantId, x.TemplateId) {}

        static ItemUseOptionValiantMetamorphose() {
            // The field list must stay aligned with the three cases in Get and Set below, as in
            // the other variants.
            TypeRepository.Register(typeof(ItemUseOptionValiantMetamorphose), new MergedChildTypeInfo(typeof(ItemUseOptionValiantMetamorphose), new[] {
                new RecordFieldInfo(typeof(int), "item_master_id", 0),
                new RecordFieldInfo(typeof(int), "valiant_id", 1),
                new RecordFieldInfo(typeof(int), "template_id", 2)
            }, -1566347096, New, 8, null));
        }

        private static ItemUseOptionValiantMetamorphose New()
        {
            return new ItemUseOptionValiantMetamorphose();
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index) {
            case 0:
                return ItemMasterId;
            case 1:
                return ValiantId;
            case 2:
                return TemplateId;
            default:
                return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index) {
            case 0:
                ItemMasterId = (int)value;
                break;
            case 1:
                ValiantId = (int)value;
                break;
            case 2:
                TemplateId = (int)value;
                break;
            }
        }
    }

    /// <summary>
    /// Not an ItemUseOption variant: it has no Discriminator and registers with ComplexTypeInfo,
    /// which is given no extra integer before the trailing null.
    /// </summary>
    public class ItemUseVoice : IRecordAccessor
    {
        /// <summary>
        /// id of consumable_master.sheet
        /// </summary>
        public int ConsumableMasterId { get; set; }

        public FriendshipVoiceLevelRangeMaster[] Voices { get; set; }

        public ItemUseVoice() { }
        /// <summary>
        /// Goes through the main constructor, so x.Voices is cloned element by element into a new
        /// array and the copy shares no voice objects with x.
        /// </summary>
        public ItemUseVoice(ItemUseVoice x) : this(
            x.ConsumableMasterId,
            x.Voices
        ) {}

        public ItemUseVoice(int consumableMasterId, IEnumerable<FriendshipVoiceLevelRangeMaster> voices)
        {
            ConsumableMasterId = consumableMasterId;
            // A null voices leaves Voices null rather than an empty array. Otherwise each element
            // is cloned with DeepClone and collected by ToArray, so three ranges give a new
            // three-element array of new objects.
            if (voices != null)
                Voices = voices.Select(a => a.DeepClone()).ToArray();
        }

        static ItemUseVoice() {
            TypeRepository.Register(typeof(ItemUseVoice), new ComplexTypeInfo(typeof(ItemUseVoice), new[] {
                new RecordFieldInfo(typeof(int), "consumable_master_id", 0),
                new RecordFieldInfo(typeof(FriendshipVoiceLevelRangeMaster[]), "voices", 1)
            }, 115988151, New, null));
        }

        private static ItemUseVoice New()
        {
            return new ItemUseVoice();
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index) {
            case 0:
                return ConsumableMasterId;
            case 1:
                return Voices;
            default:
                return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index) {
            case 0:
                ConsumableMasterId = (int)value;
                break;
            case 1:
                // Stores the array reference as given with no cloning, unlike the constructor, so
                // later changes to the caller's array show through here.
                Voices = (FriendshipVoiceLevelRangeMaster[])value;
                break;
            }
        }
    }
}
