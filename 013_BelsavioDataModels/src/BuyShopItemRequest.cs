/*
 * Describes a shop purchase by item master id, item master type, parameter code and quantity, all
 * settable by index through the generic record accessors. The static constructor registers the
 * four fields with TypeRepository. Both the object accessors and the Number accessors use indexes
 * 0 to 3 in that same order.
 */
namespace Belsavio.DataModels
{
  using GeneratedCommon;
  using GeneratedCommon.Dependency;
  using GeneratedCommon.Serialization;
  using GeneratedCommon.Reflection;

  public struct BuyShopItemRequest : IRecordAccessor, IRecordNumberAccessor {

    public int ItemMasterId { get; set; }

    public ItemMasterType ItemMasterType { get; set; }

    public ParameterCode ParameterCode { get; set; }

    public int Quantity { get; set; }

    public BuyShopItemRequest( int itemMasterId, ItemMasterType itemMasterType, ParameterCode parameterCode, int quantity ) {
      this.ItemMasterId = itemMasterId;
      this.ItemMasterType = itemMasterType;
      this.ParameterCode = parameterCode;
      this.Quantity = quantity;
    }


    #region Initializer

    static BuyShopItemRequest( ) {
      TypeRepository.Register( typeof( BuyShopItemRequest ), new ComplexTypeInfo( typeof( BuyShopItemRequest ), new RecordFieldInfo[] {
        new RecordFieldInfo( typeof( int ), "item_master_id", 0, true ),
        new RecordFieldInfo( typeof( ItemMasterType ), "item_master_type", 1, true ),
        new RecordFieldInfo( typeof( ParameterCode ), "parameter_code", 2, true ),
        new RecordFieldInfo( typeof( int ), "quantity", 3, true )
      }, 1817381877, ( ) => default( BuyShopItemRequest ), null ) );
    }

    #endregion

    #region IRecordAccessor Members

    object IRecordAccessor.Get( int index ) {
      switch ( index ) {
        case 0: return this.ItemMasterId;
        case 1: return this.ItemMasterType;
        case 2: return this.ParameterCode;
        case 3: return this.Quantity;
      }
      return null;
    }

    /// <summary>
    /// Enums are returned in numeric form: ItemMasterType as int and ParameterCode as short. A
    /// reader of index 1 or 2 gets the underlying number, not the enum value.
    /// </summary>
    Number IRecordNumberAccessor.GetNumber( int index ) {
      switch ( index ) {
        case 0: return this.ItemMasterId;
        case 1: return ( int )this.ItemMasterType;
        case 2: return ( short )this.ParameterCode;
        case 3: return this.Quantity;
      }
      return default( Number );
    }

    void IRecordAccessor.Set( int index, object value ) {
      switch ( index ) {
        case 0: this.ItemMasterId = ( int )value; break;
        case 1: this.ItemMasterType = ( ItemMasterType )value; break;
        case 2: this.ParameterCode = ( ParameterCode )value; break;
        case 3: this.Quantity = ( int )value; break;
      }
    }

    /// <summary>
    /// Reverses GetNumber: the Number is cast to int or short first, then to the enum. The enum
    /// cast does not check that the number is a defined member, so an undefined value is stored as
    /// is. Unknown indexes are ignored.
    /// </summary>
    void IRecordNumberAccessor.SetNumber( int index, Number value ) {
      switch ( index ) {
        case 0: this.ItemMasterId = ( int )value; break;
        case 1: this.ItemMasterType = ( ItemMasterType )( int )value; break;
        case 2: this.ParameterCode = ( ParameterCode )( short )value; break;
        case 3: this.Quantity = ( int )value; break;
      }
    }

    #endregion
  }
}
