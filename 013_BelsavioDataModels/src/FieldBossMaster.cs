/*
 * Defines a field boss record and a generic sync-difference record for a record serialization
 * framework. Each static constructor registers field names, ordinals and a factory with
 * TypeRepository. Explicit IRecordAccessor and IRecordNumberAccessor members then read and write
 * fields by those same ordinals. A MasterRepository passed in through
 * IDependent<MasterRepository>.SetRepository backs the navigation properties that turn stored ids
 * into master records, so it must be set before they are read or a NullReferenceException follows.
 * SyncDifference<T> wraps an item with a SyncAction and an optional id, acts as an inventory
 * change argument, and hands any repository it receives on to its item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    /// <summary>
    /// Each field's ordinal is fixed in the static constructor and repeated in all four accessor
    /// switches; adding or moving a field means changing all of them together.
    /// </summary>
    public class FieldBossMaster : IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<MasterRepository>
    {
        /// <summary>
        /// Null until SetRepository is called; every navigation property below reads through it.
        /// </summary>
        protected MasterRepository _masters;


        /// <summary>
        /// True when at least one first-attack reward display id is present; a null array is
        /// treated as empty, so this never throws.
        /// </summary>
        public bool IsDriftingBoss
        {
            get
            {
                return (FirstAttackLotteryRewardDisplayMasterIds ?? Enumerable.Empty<int>()).Any();
            }
        }

        #region Members ----------
        /// <summary>
        /// int
        /// </summary>
        /// <remarks>
        /// primary
        /// </remarks>
        public int ObjectId
        {
            // Half of the record's identity: ToIdentity shifts it left four bits, so its top four
            // bits do not reach the identity.
            get;
            set;
        }

        /// <summary>
        /// string (allow null)
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// int
        /// </summary>
        public int ImageId
        {
            get;
            set;
        }

        /// <summary>
        /// string (allow null)
        /// </summary>
        public string Description
        {
            get;
            set;
        }

        /// <summary>
        /// int
        /// </summary>
        public int Level
        {
            // Only the low four bits enter the identity, so for one ObjectId, levels 3 and 19 (19
            // & 15 = 3) give the same Identity.
            get;
            set;
        }

        /// <summary>
        /// int
        /// </summary>
        public int MaxLife
        {
            get;
            set;
        }

        /// <summary>
        /// int
        /// </summary>
        internal int RequiredEnergy
        {
            // Internal, yet still read and written through the accessors at ordinal 6, so it takes
            // part in serialization like the public fields.
            get;
            set;
        }

        /// <summary>
        /// int
        /// </summary>
        public int BossType
        {
            get;
            set;
        }

        /// <summary>
        /// int
        /// </summary>
        public int WeaponType
        {
            get;
            set;
        }

        /// <summary>
        /// bool? (allow null)
        /// </summary>
        public bool? IsUniqueBoss
        {
            get;
            set;
        }

        /// <summary>
        /// bool? (allow null)
        /// </summary>
        public bool? IsAwakening
        {
            get;
            set;
        }

        /// <summary>
        /// int[] (allow null)
        /// </summary>
        public int[] FirstAttackLotteryRewardDisplayMasterIds
        {
            get;
            set;
        }

        /// <summary>
        /// int
        /// </summary>
        public int LotteryRewardDisplayMasterId
        {
            get;
            set;
        }

        /// <summary>
        /// int[] (allow null)
        /// </summary>
        public int[] AllianceGiftMasterIds
        {
            get;
            set;
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public FieldBossMaster()
        {
        }
        /// <summary>
        /// Constructor with all members.
        /// </summary>
        public FieldBossMaster(int objectId, string name, int imageId, string description, int level, int maxLife, int requiredEnergy, int bossType, int weaponType, bool? isUniqueBoss, bool? isAwakening, int[] firstAttackLotteryRewardDisplayMasterIds, int lotteryRewardDisplayMasterId, int[] allianceGiftMasterIds)
        {
            // Assigns the fields in registration order, ordinals 0 through 13.
            ObjectId = objectId;
            Name = name;
            ImageId = imageId;
            Description = description;
            Level = level;
            MaxLife = maxLife;
            RequiredEnergy = requiredEnergy;
            BossType = bossType;
            WeaponType = weaponType;
            IsUniqueBoss = isUniqueBoss;
            IsAwakening = isAwakening;
            FirstAttackLotteryRewardDisplayMasterIds = firstAttackLotteryRewardDisplayMasterIds;
            LotteryRewardDisplayMasterId = lotteryRewardDisplayMasterId;
            AllianceGiftMasterIds = allianceGiftMasterIds;
        }

        /// <summary>
        /// Register type to repository.
        /// </summary>
        static FieldBossMaster()
        {
            // Runs once before first use of the type. It registers the 14 fields with names and
            // ordinals matching the switch cases below, plus a factory that creates an empty
            // instance for the framework to fill. The boolean on each field is true for exactly
            // the ordinals that GetNumber and SetNumber handle: the int and bool? fields, but not
            // the strings or arrays.
            TypeRepository.Register(typeof(FieldBossMaster), new ComplexTypeInfo(typeof(FieldBossMaster), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(int), "object_id", 0, true),
                new RecordFieldInfo(typeof(string), "name", 1, false),
                new RecordFieldInfo(typeof(int), "image_id", 2, true),
                new RecordFieldInfo(typeof(string), "description", 3, false),
                new RecordFieldInfo(typeof(int), "level", 4, true),
                new RecordFieldInfo(typeof(int), "max_life", 5, true),
                new RecordFieldInfo(typeof(int), "required_energy", 6, true),
                new RecordFieldInfo(typeof(int), "boss_type", 7, true),
                new RecordFieldInfo(typeof(int), "weapon_type", 8, true),
                new RecordFieldInfo(typeof(bool?), "is_unique_boss", 9, true),
                new RecordFieldInfo(typeof(bool?), "is_awakening", 10, true),
                new RecordFieldInfo(typeof(int[]), "first_attack_lottery_reward_display_master_ids", 11, false),
                new RecordFieldInfo(typeof(int), "lottery_reward_display_master_id", 12, true),
                new RecordFieldInfo(typeof(int[]), "alliance_gift_master_ids", 13, false)
            }, 726594699, () => new FieldBossMaster(), null));
        }

        #region IRecordAccessor Members ----------
        /// <summary>
        /// Returns the field at the registered ordinal, boxed for value types; an unknown ordinal
        /// yields null, which looks the same as a null Name, Description or array.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return ObjectId;
                case 1: return Name;
                case 2: return ImageId;
                case 3: return Description;
                case 4: return Level;
                case 5: return MaxLife;
                case 6: return RequiredEnergy;
                case 7: return BossType;
                case 8: return WeaponType;
                case 9: return IsUniqueBoss;
                case 10: return IsAwakening;
                case 11: return FirstAttackLotteryRewardDisplayMasterIds;
                case 12: return LotteryRewardDisplayMasterId;
                case 13: return AllianceGiftMasterIds;
                default: return null;
            }
        }

        /// <summary>
        /// Handles only the numeric ordinals; the string and array ordinals (1, 3, 11, 13) and any
        /// unknown ordinal fall through to a default Number.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (Number)ObjectId;
                case 2: return (Number)ImageId;
                case 4: return (Number)Level;
                case 5: return (Number)MaxLife;
                case 6: return (Number)RequiredEnergy;
                case 7: return (Number)BossType;
                case 8: return (Number)WeaponType;
                case 9: return (Number)IsUniqueBoss;
                case 10: return (Number)IsAwakening;
                case 12: return (Number)LotteryRewardDisplayMasterId;
                default: return new Number();
            }
        }

        /// <summary>
        /// Unboxes to the field's exact type, so a boxed value of another type (a boxed long at
        /// ordinal 0, say) throws InvalidCastException, and null at an int ordinal throws as well;
        /// unknown ordinals are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: ObjectId = (int)value; break;
                case 1: Name = (string)value; break;
                case 2: ImageId = (int)value; break;
                case 3: Description = (string)value; break;
                case 4: Level = (int)value; break;
                case 5: MaxLife = (int)value; break;
                case 6: RequiredEnergy = (int)value; break;
                case 7: BossType = (int)value; break;
                case 8: WeaponType = (int)value; break;
                case 9: IsUniqueBoss = (bool?)value; break;
                case 10: IsAwakening = (bool?)value; break;
                case 11: FirstAttackLotteryRewardDisplayMasterIds = (int[])value; break;
                case 12: LotteryRewardDisplayMasterId = (int)value; break;
                case 13: AllianceGiftMasterIds = (int[])value; break;
            }
        }

        /// <summary>
        /// Mirrors GetNumber over the same ten ordinals, converting through Number's explicit
        /// casts; any other ordinal is silently ignored.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: ObjectId = (int)value; break;
                case 2: ImageId = (int)value; break;
                case 4: Level = (int)value; break;
                case 5: MaxLife = (int)value; break;
                case 6: RequiredEnergy = (int)value; break;
                case 7: BossType = (int)value; break;
                case 8: WeaponType = (int)value; break;
                case 9: IsUniqueBoss = (bool?)value; break;
                case 10: IsAwakening = (bool?)value; break;
                case 12: LotteryRewardDisplayMasterId = (int)value; break;
            }
        }
        #endregion
        #endregion

        #region Indecies ----------
        /// <summary>
        /// Keyed by ObjectId and Level together, so each level of one boss has its own identity.
        /// </summary>
        Identity IIdentifiable.Id
        {
            get
            {
                return ToIdentity(ObjectId, Level);
            }
        }

        /// <summary>
        /// Packs objectId above the lowest four bits and level into them. Example: objectId 5 and
        /// level 3 give 5 &lt;&lt; 4 = 80, the mask keeps 80, and 80 | 3 = 83. A level of 16 or
        /// more wraps (16 gives 0), and a negative level such as -1 gives 15.
        /// </summary>
        public static Identity ToIdentity(int objectId, int level)
        {
            return (((objectId << 4) & ~15) | (level & 15)).ToIdentity();
        }
        #endregion

        #region Dependency ----------
        /// <summary>
        /// Returns whatever the last SetRepository call stored; null before any call.
        /// </summary>
        MasterRepository MasterRepository
        {
            get { return _masters; }
        }

        /// <summary>
        /// Stores the repository for the navigation properties; a later call replaces it.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }

        /// <summary>
        /// Deferred: the lookups run only when the sequence is enumerated, using the repository
        /// present at that moment, and they repeat on every enumeration.
        /// </summary>
        public IEnumerable<LotteryRewardDisplayMaster> FirstAttackLotteryRewardDisplayMasters
        {
            get
            {
                return FirstAttackLotteryRewardDisplayMasterIds.Select(x => MasterRepository.GetLotteryRewardDisplay(x));
            }
        }

        /// <summary>
        /// Looks up the display master again on every read; nothing is cached.
        /// </summary>
        public LotteryRewardDisplayMaster LotteryRewardDisplayMaster
        {
            get
            {
                return MasterRepository.GetLotteryRewardDisplay(LotteryRewardDisplayMasterId);
            }
        }

        /// <summary>
        /// Deferred like the first-attack rewards: each enumeration reads the repository and
        /// fetches every alliance gift again.
        /// </summary>
        public IEnumerable<AllianceGiftMaster> AllianceGiftMaster
        {
            get
            {
                return AllianceGiftMasterIds.Select(x => MasterRepository.GetAllianceGift(x));
            }
        }
        #endregion
    }

    /// <summary>
    /// Each closed type, such as SyncDifference&lt;A&gt; and SyncDifference&lt;B&gt;, runs its own
    /// static constructor and so is registered separately.
    /// </summary>
    public class SyncDifference<T> : IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IInventoryItemChangedArg<T>, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        /// <summary>
        /// Set by IDependent&lt;SyncRepository&gt;.SetRepository, which also forwards the
        /// repository to Item.
        /// </summary>
        protected SyncRepository _inventories;
        protected MasterRepository _masters;

        /// <summary>
        /// Maps the sync action to the inventory action; any value other than Add, Remove or Update
        /// is reported as Added.
        /// </summary>
        InventoryItemChangedAction IInventoryItemChangedArg<T>.Action
        {
            get
            {
                switch (Action)
                {
                    case SyncAction.Add: return WelneLio.Inventories.InventoryItemChangedAction.Added;
                    case SyncAction.Remove: return WelneLio.Inventories.InventoryItemChangedAction.Removed;
                    case SyncAction.Update: return WelneLio.Inventories.InventoryItemChangedAction.Updated;
                    default: return WelneLio.Inventories.InventoryItemChangedAction.Added;
                }
            }
        }

        #region Members ----------
        /// <summary>
        /// Belsavio.DataModels.SyncAction
        /// </summary>
        public SyncAction Action
        {
            get;
            set;
        }

        /// <summary>
        /// T (allow null)
        /// </summary>
        public T Item
        {
            // May be null; repository forwarding and the inventory-change Id both check for that.
            get;
            set;
        }

        /// <summary>
        /// int? (allow null)
        /// </summary>
        public int? Id
        {
            // Nullable; the inventory-change Id falls back to it when Item has no identity of its
            // own.
            get;
            set;
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public SyncDifference()
        {
        }
        /// <summary>
        /// Constructor with all members.
        /// </summary>
        public SyncDifference(SyncAction action, T item, int? id)
        {
            Action = action;
            Item = item;
            Id = id;
        }

        /// <summary>
        /// Register type to repository.
        /// </summary>
        static SyncDifference()
        {
            // Registers ordinals 0 to 2 for this closed type T; the item field is typed as T, and
            // the boolean is true for exactly the ordinals that GetNumber handles.
            TypeRepository.Register(typeof(SyncDifference<T>), new ComplexTypeInfo(typeof(SyncDifference<T>), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(SyncAction), "action", 0, true),
                new RecordFieldInfo(typeof(T), "item", 1, false),
                new RecordFieldInfo(typeof(int?), "id", 2, true)
            }, 1229784490, () => new SyncDifference<T>(), null));
        }

        #region IRecordAccessor Members ----------
        /// <summary>
        /// Action comes back as a boxed SyncAction, not an int; unknown ordinals yield null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Action;
                case 1: return Item;
                case 2: return Id;
                default: return null;
            }
        }

        /// <summary>
        /// Action passes through int to reach Number; Item at ordinal 1 has no numeric form and
        /// gets the default Number.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (Number)(int)Action;
                case 2: return (Number)Id;
                default: return new Number();
            }
        }

        /// <summary>
        /// Each case unboxes or casts to the field's type, so a value of the wrong type throws
        /// InvalidCastException; unknown ordinals are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Action = (SyncAction)value; break;
                case 1: Item = (T)value; break;
                case 2: Id = (int?)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                // Number goes to int and then to SyncAction with no range check, so an int with no
                // matching member is stored as it is and later reported as Added by the inventory
                // Action.
                case 0: Action = (SyncAction)(int)value; break;
                case 2: Id = (int?)value; break;
            }
        }
        #endregion
        #endregion

        #region Indecies ----------
        /// <summary>
        /// Built only from the nullable Id, while the inventory-change Id below prefers the item's
        /// own identity.
        /// </summary>
        Identity IIdentifiable.Id
        {
            get
            {
                return Id.ToIdentity();
            }
        }
        #endregion

        #region Dependency ----------
        /// <summary>
        /// Keeps the repository and forwards it to a non-null Item so nested records receive it
        /// too; an Item assigned after this call does not get it unless the call is repeated.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (Item != null) {
                DependentExtensions.SetRepository<SyncRepository>((object)Item, repository);
            }
        }

        MasterRepository MasterRepository
        {
            get { return _masters; }
        }

        /// <summary>
        /// Same forwarding as the SyncRepository overload: the Item must be set before this call to
        /// receive the master repository.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Item != null) {
                DependentExtensions.SetRepository<MasterRepository>((object)Item, repository);
            }
        }

        /// <summary>
        /// A single difference supplies no item collections; this and the two properties below
        /// return null, not an empty sequence, so consumers must check for null.
        /// </summary>
        IEnumerable<T> IInventoryItemChangedArg<T>.NewItems
        {
            get
            {
                return null;
            }
        }

        IEnumerable<T> IInventoryItemChangedArg<T>.OldItems
        {
            get
            {
                return null;
            }
        }

        IEnumerable<T> IInventoryItemChangedArg<T>.AllItems
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Uses the Item's identity when the Item implements IIdentifiable; a null or
        /// non-identifiable Item falls back to an Identity built from Id.
        /// </summary>
        Identity IInventoryItemChangedArg<T>.Id
        {
            get
            {
                return (Item as IIdentifiable)?.Id ?? new Identity(Id);
            }
        }
        #endregion
    }
}
