/*
 * Carries a shop purchase request as four fields: item master id, item master type, parameter code
 * and quantity. The static constructor registers these under indices 0–3 with TypeRepository, and
 * IRecordAccessor.Get and Set switch on the same indices. A reader can therefore create an empty
 * instance through New and assign each field by index. Nothing here checks the values, so a zero
 * or negative quantity is stored as given.
 */
using System.Linq;

// ReSharper disable DoNotCallOverridableMethodsInConstructor
// ReSharper disable DelegateSubtraction
// ReSharper disable RedundantNameQualifier
// ReSharper disable InconsistentNaming
// ReSharper disable PartialTypeWithSinglePart
// ReSharper disable RedundantOverridenMember
// ReSharper disable RedundantNameQualifier

namespace Belsavio.DataModels
{
  using global::GeneratedCommon;
  using global::GeneratedCommon.Dependency;
  using global::GeneratedCommon.Reflection;
  using global::GeneratedCommon.Repository;


	public class BuyShopItemRequest
		: IRecordAccessor
	{
		                    public int ItemMasterId 
		{ 
			get; 
			set; 
		}
    public ItemMasterType ItemMasterType 
		{ 
			get; 
			set; 
		}
    public ParameterCode ParameterCode 
		{ 
			get; 
			set; 
		}
    public int Quantity 
		{ 
			get; 
			set; 
		}
		
		
		                /// <summary>
		                /// New uses this constructor; the int fields start at 0.
		                /// </summary>
		                public BuyShopItemRequest()
        {
        }
        
        public BuyShopItemRequest(
		int itemMasterId, 
		ItemMasterType itemMasterType, 
		ParameterCode parameterCode, 
		int quantity)
        {
			                            ItemMasterId = itemMasterId;
            ItemMasterType = itemMasterType;
            ParameterCode = parameterCode;
            Quantity = quantity;
        }
        
        /// <summary>
        /// Copies the four values through the field constructor; a null x throws
        /// NullReferenceException.
        /// </summary>
        public BuyShopItemRequest(
		BuyShopItemRequest x)
            :this(x.ItemMasterId
            , x.ItemMasterType
            , x.ParameterCode
            , x.Quantity)
        {
        }
        
        static BuyShopItemRequest()
        {
            // The indices here must match the case labels in Get and Set.
            TypeRepository.Register(
                typeof(BuyShopItemRequest),
                new ComplexTypeInfo(
					typeof(BuyShopItemRequest), 
                    new RecordFieldInfo[]
                    {
						                        new RecordFieldInfo(typeof(int), "item_master_id", 0),
						new RecordFieldInfo(typeof(ItemMasterType), "item_master_type", 1),
						new RecordFieldInfo(typeof(ParameterCode), "parameter_code", 2),
						new RecordFieldInfo(typeof(int), "quantity", 3)
                    }.ToList(),
					891339280,
					New,
					null));
        }
        
        private static BuyShopItemRequest New()
        {
            return new BuyShopItemRequest();
        }

        /// <summary>
        /// The int fields come back boxed, and an unknown index returns null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0:
                    return ItemMasterId;
                case 1:
                    return ItemMasterType;
                case 2:
                    return ParameterCode;
                case 3:
                    return Quantity;

                default:
                    return null;
            }
        }
        /// <summary>
        /// Unboxing needs the exact type: for the int fields a null value throws
        /// NullReferenceException and a boxed long throws InvalidCastException. Unknown indices are
        /// ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
                case 0:
                    ItemMasterId = (int)value;
                    break;
                case 1:
                    ItemMasterType = (ItemMasterType)value;
                    break;
                case 2:
                    ParameterCode = (ParameterCode)value;
                    break;
                case 3:
                    Quantity = (int)value;
                    break;
            }
        }
    }
}
