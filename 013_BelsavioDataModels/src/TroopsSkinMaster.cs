/*
 * Describes a troop skin record: its category, animation, unlock requirement, start date and
 * hide-if-locked flag. It has the usual schema registration and index accessors. It can also turn
 * itself into a reward plan for unlocking the skin, using the repository stored by SetRepository.
 * It can build a placeholder march soldier with fixed state that carries the skin's mapped march
 * type and animation id. GetProductId pulls out a product id when the required item is a SKU
 * group.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio;
using WelneLio.Inventories;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public class TroopsSkinMaster : IReleasable, IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<MasterRepository>
    {
        /// <summary>
        /// Assigned only through SetRepository and handed on by ToRewardPlan. It is null until
        /// then.
        /// </summary>
        protected MasterRepository _masters;
        private MasterRepository MasterRepository => _masters;

        public int Id { get; set; }
        public string Name { get; set; }
        public TroopsSkinCategory Type { get; set; }
        public int AnimationId { get; set; }
        public string RequiredCondition { get; set; }
        public BuyableItemId RequiredItemId { get; set; }
        /// <summary>
        /// Exposed to IReleasable as ReleaseDate; null means no date is set.
        /// </summary>
        public DateTimeOffset? StartDate { get; set; }
        /// <summary>
        /// Nullable internal backing for HideIfLocked.
        /// </summary>
        internal bool? HideIfLockedInternal { get; set; }

        public TroopsSkinMaster()
        {
        }

        public TroopsSkinMaster(int id, string name, TroopsSkinCategory type, int animationId, string requiredCondition,
            BuyableItemId requiredItemId, DateTimeOffset? startDate, bool? hideIfLockedInternal)
        {
            Id = id;
            Name = name;
            Type = type;
            AnimationId = animationId;
            RequiredCondition = requiredCondition;
            RequiredItemId = requiredItemId;
            StartDate = startDate;
            HideIfLockedInternal = hideIfLockedInternal;
        }

        static TroopsSkinMaster()
        {
            // Registers eight fields at indexes 0–7. The fourth argument is true for id, type,
            // animation_id and hide_if_locked, the same four indexes the number accessors handle.
            // start_date is nullable but marked false and left out of the number accessors.
            TypeRepository.Register(typeof(TroopsSkinMaster),
                new ComplexTypeInfo(typeof(TroopsSkinMaster), new RecordFieldInfo[]
                {
                    new RecordFieldInfo(typeof(int), @"id", 0, true),
                    new RecordFieldInfo(typeof(string), @"name", 1, false),
                    new RecordFieldInfo(typeof(TroopsSkinCategory), @"type", 2, true),
                    new RecordFieldInfo(typeof(int), @"animation_id", 3, true),
                    new RecordFieldInfo(typeof(string), @"required_condition", 4, false),
                    new RecordFieldInfo(typeof(BuyableItemId), @"required_item_id", 5, false),
                    new RecordFieldInfo(typeof(DateTimeOffset?), @"start_date", 6, false),
                    new RecordFieldInfo(typeof(bool?), @"hide_if_locked", 7, true),
                }, 1200169915, () => new TroopsSkinMaster()));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Id;
                case 1:
                    return Name;
                case 2:
                    return Type;
                case 3:
                    return AnimationId;
                case 4:
                    return RequiredCondition;
                case 5:
                    return RequiredItemId;
                case 6:
                    return StartDate;
                case 7:
                    return HideIfLockedInternal;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Type is cast to int so the enum passes through Number as an integer. Strings, the
        /// required item id and the date fall to the empty Number.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return Id;
                case 2:
                    return (int)Type;
                case 3:
                    return AnimationId;
                case 7:
                    return HideIfLockedInternal;
                default:
                    return new Number();
            }
        }

        /// <summary>
        /// Each cast needs the field's exact boxed type. Indexes 1, 4, 5, 6 and 7 accept null,
        /// while a null at index 0, 2 or 3 throws. Unknown indexes are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Id = (int)value;
                    break;
                case 1:
                    Name = (string)value;
                    break;
                case 2:
                    Type = (TroopsSkinCategory)value;
                    break;
                case 3:
                    AnimationId = (int)value;
                    break;
                case 4:
                    RequiredCondition = (string)value;
                    break;
                case 5:
                    RequiredItemId = (BuyableItemId)value;
                    break;
                case 6:
                    StartDate = (DateTimeOffset?)value;
                    break;
                case 7:
                    HideIfLockedInternal = (bool?)value;
                    break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    Id = (int)value;
                    break;
                case 2:
                    // Converts the enum back through int, the reverse of GetNumber. Any int
                    // becomes a TroopsSkinCategory value, even one with no named member.
                    Type = (TroopsSkinCategory)(int)value;
                    break;
                case 3:
                    AnimationId = (int)value;
                    break;
                case 7:
                    HideIfLockedInternal = (bool?)value;
                    break;
            }
        }

        /// <summary>
        /// Passes _masters to the plan through With, so SetRepository must have run first,
        /// otherwise the plan receives null.
        /// </summary>
        public RewardPlanTroopsSkinUnlock ToRewardPlan()
        {
            return new RewardPlanTroopsSkinUnlock(1, Id).With(_masters);
        }

        /// <summary>
        /// Builds a new placeholder on each call from the current Type and AnimationId.
        /// </summary>
        public IMarchSoldier ToMarchSoldier()
        {
            return new DummyMarchSoldier(ToMarchType(Type), AnimationId);
        }

        /// <summary>
        /// The four named categories map one-to-one. Any other value, including an int with no
        /// named member, falls back to Go, the same as March.
        /// </summary>
        private static MarchType ToMarchType(TroopsSkinCategory category) =>
            category switch
            {
                TroopsSkinCategory.March => MarchType.Go,
                TroopsSkinCategory.Scout => MarchType.Scout,
                TroopsSkinCategory.Collection => MarchType.Collection,
                TroopsSkinCategory.RallyAttack => MarchType.RallyAttack,
                _ => MarchType.Go
            };

        /// <summary>
        /// Null counts as false: HideIfLockedInternal null or false gives false, and true gives
        /// true.
        /// </summary>
        public bool HideIfLocked => HideIfLockedInternal ?? false;

        DateTimeOffset? IReleasable.ReleaseDate => StartDate;
        Identity IIdentifiable.Id => Id.ToIdentity();

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }

        /// <summary>
        /// An IMarchSoldier with fixed state: moving, own relationship, not an enemy, in range, no
        /// arrival result and IsDummy true. Only MarchType and AnimationId vary.
        /// </summary>
        private class DummyMarchSoldier : IMarchSoldier
        {
            public bool IsInRange => true;
            public Angle Direction => Angle.FromRadian(120);
            public JobMarchStatusType Type => JobMarchStatusType.Moving;
            public MarchArrivalResult ArrivalResult => null;
            public MarchType MarchType { get; private set; }
            public int AnimationId { get; private set; }
            public UserRelationship Relationship => UserRelationship.Self;
            public bool IsEnemy => false;
            public bool IsDummy => true;

            /// <summary>
            /// The setters are private, so both values are fixed when the object is created.
            /// </summary>
            internal DummyMarchSoldier(MarchType marchType, int animationId)
            {
                MarchType = marchType;
                AnimationId = animationId;
            }
        }

        /// <summary>
        /// The product that unlocks the skin: the id of its coin-shop item group, or null when the
        /// skin is not bought with a coin product.
        /// </summary>
        public string GetProductId()
        {
            var skuGroup = RequiredItemId as BuyableItemIdSkuGroup;
            // The as-cast yields null both for a null RequiredItemId and for any other
            // BuyableItemId subtype, so both cases return null.
            return skuGroup != null ? skuGroup.Id.ToString() : null;
        }
    }
}
