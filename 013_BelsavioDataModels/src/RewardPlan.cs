/*
 * Forms the abstract base of the reward hierarchy. New maps a RewardPlanType to an empty subclass
 * instance, and every subclass keeps Quantity at record index 0. The static constructor registers
 * the base with its list of sixteen subclasses as a merged type, so records can be serialized
 * through the hierarchy. A MasterRepository is injected through IDependent.SetRepository, and
 * subclass members that read master data go through it, so those members cannot resolve until it
 * is set. Clone deep-copies a plan, passes the same repository to the copy and then sets the two
 * display options.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public abstract class RewardPlan : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        /// <summary>
        /// RewardPlanConsumable compares master rarity against this with &gt;=, so rarity 3 plays
        /// the effect and rarity 2 does not.
        /// </summary>
        protected const  int              RarityThresholdValue = 3;
        protected        MasterRepository _masters;
        /// <summary>
        /// Each subclass picks its own sort key, so values from different reward types are not on a
        /// common scale.
        /// </summary>
        public abstract long Order{ get; }

        public virtual string Name => string.Empty;

        /// <summary>
        /// By default no effect is played and no live inventory quantity is available; subclasses
        /// override these.
        /// </summary>
        public virtual bool                                   CanPlayEffect()                    => false;
        public virtual WelneLio.Inventories.INotifyItemChangedItem<long> QuantityInInventory( SyncRepository inventory ) => null;
        internal       MasterRepository                       Masters                     => _masters;

        public RewardPlan Clone( bool showToolTip, QuantityDisplayMode quantityDisplayMode )
        {
            // The copy is handed this plan's repository through With, so master lookups on the
            // clone work without a separate SetRepository call.
            RewardPlan clone = ClonerExtensions.DeepClone( this ).With( _masters );
            clone.ShowTooltip = showToolTip;
            clone.QuantityDisplayMode = quantityDisplayMode;
            return clone;
        }

        public virtual bool IsExcludedRewardOfExchange => false;

        public virtual RewardPlanType Discriminator => default(RewardPlanType);

        public long Quantity{ get; set; } // quantity
        
        /// <summary>
        /// The setters are private, so among the members here only Clone changes these; a new plan
        /// shows its quantity and a tooltip.
        /// </summary>
        public QuantityDisplayMode QuantityDisplayMode{ get; private set; } = QuantityDisplayMode.Quantity;
        public bool ShowTooltip{ get; private set; } = true;

        public RewardPlan(){}
        public RewardPlan( long quantity )
        {
            Quantity = quantity;
        }

        /// <summary>
        /// Any value not listed falls back to an empty RewardPlanConsumable instead of throwing, so
        /// an unknown discriminator becomes a consumable reward.
        /// </summary>
        public static RewardPlan New( RewardPlanType disc )
        {
            switch( disc )
            {
                case RewardPlanType.Consumable:                return new RewardPlanConsumable();
                case RewardPlanType.Resource:                  return new RewardPlanResource();
                case RewardPlanType.Exp:                       return new RewardPlanExp();
                case RewardPlanType.Equipment:                 return new RewardPlanEquipment();
                case RewardPlanType.Material:                  return new RewardPlanMaterial();
                case RewardPlanType.Enhancer:                  return new RewardPlanEnhancer();
                case RewardPlanType.TreasureBox:               return new RewardPlanTreasureBox();
                case RewardPlanType.AllianceGift:              return new RewardPlanAllianceGift();
                case RewardPlanType.UserIcon:                  return new RewardPlanUserIcon();
                case RewardPlanType.FriendshipPoint:           return new RewardPlanFriendshipPoint();
                case RewardPlanType.ValiantUnlock:             return new RewardPlanValiantUnlock();
                case RewardPlanType.StoryUnlock:               return new RewardPlanStoryUnlock();
                case RewardPlanType.FriendshipGrade:           return new RewardPlanFriendshipGrade();
                case RewardPlanType.ValiantSkinUnlock:         return new RewardPlanValiantSkinUnlock();
                case RewardPlanType.TroopsSkinUnlock:          return new RewardPlanTroopsSkinUnlock();
                case RewardPlanType.ValiantCoreAbilityUnlock:  return new RewardPlanValiantCoreAbilityUnlock();
            }

            return new RewardPlanConsumable();
        }

        static RewardPlan()
        {
            // The subclass list must contain every type that New can return, or the serializer
            // will not know about it.
            TypeRepository.Register( typeof(RewardPlan), new MergedBaseTypeInfo(
                typeof(RewardPlan),
                new[]
                {
                    new RecordFieldInfo( type: typeof(long), name: "quantity", index: 0, isDefinitelyAssigned: true ), 
                },
                -1679703796,
                new[]
                {
                    typeof(RewardPlanConsumable), 
                    typeof(RewardPlanResource), 
                    typeof(RewardPlanExp), 
                    typeof(RewardPlanEquipment), 
                    typeof(RewardPlanMaterial), 
                    typeof(RewardPlanEnhancer), 
                    typeof(RewardPlanTreasureBox), 
                    typeof(RewardPlanAllianceGift), 
                    typeof(RewardPlanUserIcon), 
                    typeof(RewardPlanFriendshipPoint), 
                    typeof(RewardPlanValiantUnlock), 
                    typeof(RewardPlanStoryUnlock), 
                    typeof(RewardPlanFriendshipGrade), 
                    typeof(RewardPlanValiantSkinUnlock), 
                    typeof(RewardPlanTroopsSkinUnlock), 
                    typeof(RewardPlanValiantCoreAbilityUnlock), 
                } ) );
        }

        object IRecordAccessor.Get( int index )
        {
            switch( index )
            {
                case 0:
                    return Quantity;
            }

            return null;
        }
        Number IRecordNumberAccessor.GetNumber( int index )
        {
            switch( index )
            {
                case 0:
                    return (Number)Quantity;
            }

            return default(Number);
        }

        /// <summary>
        /// Unboxing requires the exact type, so a boxed int here throws InvalidCastException even
        /// though its value would fit in a long.
        /// </summary>
        void IRecordAccessor.Set( int index, object value )
        {
            switch( index )
            {
                case 0:
                    Quantity = (long)value;
                    break;
            }
        }

        void IRecordNumberAccessor.SetNumber( int index, Number value )
        {
            switch( index )
            {
                case 0:
                    Quantity = (long)value;
                    break;
            }
        }

        #region DependencyAccessors
        protected MasterRepository MasterRepository => _masters;
        /// <summary>
        /// Subclasses that re-implement this interface do the same assignment, so every setter
        /// fills the same protected field.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository( MasterRepository repository )
        {
            _masters = repository;
        }
        #endregion

        /// <summary>
        /// A deep copy that keeps this reward's display options.
        /// </summary>
        public RewardPlan Clone() => Clone( ShowTooltip, QuantityDisplayMode );
    }
}
