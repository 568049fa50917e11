/*
 * Represents a reward of a consumable item given by MasterId. Name, image, rarity and sort order
 * all come from the ConsumableMaster. That master is fetched from the injected repository on every
 * access and is not cached, so the repository must be set first. The record layout adds master_id
 * at index 1 after the inherited quantity, and both accessor interfaces use the same index
 * mapping.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public class RewardPlanConsumable : RewardPlan, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        public override string Name => ConsumableMaster.Info.Name;
        public          int    ImageId => ConsumableMaster.Info.ImageId;

        /// <summary>
        /// Builds a Consumable with the same id and quantity and gives it this plan's repository,
        /// so the item can resolve its own master data.
        /// </summary>
        public Consumable GetConsumable() => new Consumable( MasterId, Quantity ).With( _masters );
        public override bool CanPlayEffect() => ConsumableMaster.Rarity >= RarityThresholdValue;
        /// <summary>
        /// Turns the inventory's live holder for this id into a quantity, and reads a missing item
        /// (null) as 0.
        /// </summary>
        public override WelneLio.Inventories.INotifyItemChangedItem<long> QuantityInInventory( SyncRepository inventory ) => inventory.Consumables.GetItemHolder( MasterId ).Select( x => x?.Quantity ?? 0 );

        public override long Order => ConsumableMaster.Order;

        /// <summary>
        /// The reward is excluded from exchange when its MasterId appears in the repository's
        /// exchange ignore list.
        /// </summary>
        public override bool IsExcludedRewardOfExchange => _masters.SkuItemExchangeIgnoreItems.Contains( MasterId );

        public override RewardPlanType Discriminator => RewardPlanType.Consumable;

        public int MasterId{ get; set; } // master_id

        public RewardPlanConsumable(){}
        public RewardPlanConsumable( long quantity, int masterId )
        {
            Quantity = quantity;
            MasterId = masterId;
        }

        static RewardPlanConsumable()
        {
            // Indices 0 and 1 must match the cases in the four accessor methods below.
            TypeRepository.Register( typeof(RewardPlanConsumable), new MergedChildTypeInfo(
                typeof(RewardPlanConsumable),
                new[]
                {
                    new RecordFieldInfo( type: typeof(long), name: "quantity", index: 0, isDefinitelyAssigned: true ), 
                    new RecordFieldInfo( type: typeof(int), name: "master_id", index: 1, isDefinitelyAssigned: true ), 
                },
                1292520964,
                () => new RewardPlanConsumable(),
                1 ) );
        }

        object IRecordAccessor.Get( int index )
        {
            switch( index )
            {
                case 0:
                    return Quantity;
                case 1:
                    return MasterId;
            }

            return null;
        }
        Number IRecordNumberAccessor.GetNumber( int index )
        {
            switch( index )
            {
                case 0:
                    return (Number)Quantity;
                case 1:
                    return (Number)MasterId;
            }

            return default(Number);
        }

        void IRecordAccessor.Set( int index, object value )
        {
            switch( index )
            {
                case 0:
                    Quantity = (long)value;
                    break;
                case 1:
                    MasterId = (int)value;
                    break;
            }
        }

        /// <summary>
        /// Number converts explicitly to int here, so the master id must fit the int range.
        /// </summary>
        void IRecordNumberAccessor.SetNumber( int index, Number value )
        {
            switch( index )
            {
                case 0:
                    Quantity = (long)value;
                    break;
                case 1:
                    MasterId = (int)value;
                    break;
            }
        }

        #region DependencyAccessors
        void IDependent<MasterRepository>.SetRepository( MasterRepository repository )
        {
            _masters = repository;
        }
        /// <summary>
        /// Looks up the master on every access. Name, ImageId, Order and CanPlayEffect each repeat
        /// this lookup.
        /// </summary>
        public ConsumableMaster ConsumableMaster => MasterRepository.GetConsumable( MasterId );
        #endregion
    }
}
