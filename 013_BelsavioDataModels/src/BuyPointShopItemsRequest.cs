/*
 * Holds a request for a point-shop item, given by master id and quantity. Generic record code
 * reads and writes both ints by index. The static constructor registers the field names and
 * indexes with TypeRepository. The four accessor methods map index 0 to PointShopItemMasterId and
 * index 1 to Quantity, matching that registration.
 */
namespace Belsavio.DataModels
{
  using GeneratedCommon;
  using GeneratedCommon.Dependency;
  using GeneratedCommon.Serialization;
  using GeneratedCommon.Reflection;

  public struct BuyPointShopItemsRequest : IRecordAccessor, IRecordNumberAccessor {

    public int PointShopItemMasterId { get; set; }

    public int Quantity { get; set; }

    public BuyPointShopItemsRequest( int pointShopItemMasterId, int quantity ) {
      this.PointShopItemMasterId = pointShopItemMasterId;
      this.Quantity = quantity;
    }


    #region Initializer

    /// <summary>
    /// The indexes registered here must match the case numbers in Get, Set, GetNumber and
    /// SetNumber. Swapping them would make generic code read and write the wrong field.
    /// </summary>
    static BuyPointShopItemsRequest( ) {
      TypeRepository.Register( typeof( BuyPointShopItemsRequest ), new ComplexTypeInfo( typeof( BuyPointShopItemsRequest ), new RecordFieldInfo[] {
        new RecordFieldInfo( typeof( int ), "point_shop_item_master_id", 0, true ),
        new RecordFieldInfo( typeof( int ), "quantity", 1, true )
      }, 145949292, ( ) => default( BuyPointShopItemsRequest ), null ) );
    }

    #endregion

    #region IRecordAccessor Members

    object IRecordAccessor.Get( int index ) {
      switch ( index ) {
        case 0: return this.PointShopItemMasterId;
        case 1: return this.Quantity;
      }
      return null;
    }

    Number IRecordNumberAccessor.GetNumber( int index ) {
      switch ( index ) {
        case 0: return this.PointShopItemMasterId;
        case 1: return this.Quantity;
      }
      return default( Number );
    }

    /// <summary>
    /// An unknown index is ignored. A value that is not a boxed int throws InvalidCastException
    /// when it is unboxed.
    /// </summary>
    void IRecordAccessor.Set( int index, object value ) {
      switch ( index ) {
        case 0: this.PointShopItemMasterId = ( int )value; break;
        case 1: this.Quantity = ( int )value; break;
      }
    }

    void IRecordNumberAccessor.SetNumber( int index, Number value ) {
      switch ( index ) {
        case 0: this.PointShopItemMasterId = ( int )value; break;
        case 1: this.Quantity = ( int )value; break;
      }
    }

    #endregion
  }
}
