/*
 * Represents a reward of an amount of some parameter, identified by a ParameterCode, with no
 * master-data lookups and no IDependent re-implementation. GetResource packs the code and quantity
 * into a ParameterIndexedValue, and the constructor that takes one unpacks it again. A live
 * inventory count is read from the Points collection, except for codes marked as resources. On the
 * numeric record path the code is converted through short.
 */
using System;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class RewardPlanResource : RewardPlan, IRecordAccessor, IRecordNumberAccessor
    {
        public ParameterIndexedValue GetResource() => new ParameterIndexedValue( ParameterCode, Quantity );
        public override WelneLio.Inventories.INotifyItemChangedItem<long> QuantityInInventory( SyncRepository inventory )
        {
            // For resource codes callers get null and no live count. Other codes read the Points
            // holder, and a missing entry counts as 0.
            if( ParameterCode.IsResource )
            {
                return null;
            }

            return inventory.Points.GetItemHolder( ParameterCode ).Select( x => x?.Value ?? 0 );
        }
        /// <summary>
        /// Sorting is by the code's numeric value, so all rewards of one code group together.
        /// </summary>
        public override long Order => ParameterCode.Value;

        /// <summary>
        /// Only ChargeCoin rewards are excluded from exchange.
        /// </summary>
        public override bool IsExcludedRewardOfExchange => ParameterCode == ParameterCode.ChargeCoin;

        /// <summary>
        /// The argument order swaps here: resource.Value becomes the quantity and resource.Index
        /// becomes the code, matching the (quantity, parameterCode) constructor.
        /// </summary>
        public RewardPlanResource( ParameterIndexedValue resource ) : this( resource.Value, resource.Index )
        {
        }

        public override RewardPlanType Discriminator => RewardPlanType.Resource;

        public ParameterCode ParameterCode{ get; set; } // parameter_code

        public RewardPlanResource(){}
        public RewardPlanResource( long quantity, ParameterCode parameterCode )
        {
            Quantity = quantity;
            ParameterCode = parameterCode;
        }

        static RewardPlanResource()
        {
            TypeRepository.Register( typeof(RewardPlanResource), new MergedChildTypeInfo(
                typeof(RewardPlanResource),
                new[]
                {
                    new RecordFieldInfo( type: typeof(long), name: "quantity", index: 0, isDefinitelyAssigned: true ), 
                    new RecordFieldInfo( type: typeof(ParameterCode), name: "parameter_code", index: 1, isDefinitelyAssigned: true ), 
                },
                2095772224,
                () => new RewardPlanResource(),
                2 ) );
        }

        object IRecordAccessor.Get( int index )
        {
            switch( index )
            {
                case 0:
                    return Quantity;
                case 1:
                    return ParameterCode;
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
                    // The code goes to Number through short, and SetNumber reverses this through
                    // short, so a value written here reads back as the same code.
                    return (Number)(short)ParameterCode;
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
                    // This needs a boxed ParameterCode; any other boxed type throws
                    // InvalidCastException.
                    ParameterCode = (ParameterCode)value;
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
                case 1:
                    ParameterCode = (ParameterCode)(short)value;
                    break;
            }
        }
    }
}
