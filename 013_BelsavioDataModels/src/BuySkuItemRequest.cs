/*
 * Wraps a single Purchase as a request record. It is registered with TypeRepository as field 0 and
 * read or written by index through Get and Set.
 */
namespace Belsavio.DataModels
{
  using GeneratedCommon;
  using GeneratedCommon.Dependency;
  using GeneratedCommon.Serialization;
  using GeneratedCommon.Reflection;

  public struct BuySkuItemRequest : IRecordAccessor, IRecordNumberAccessor {

    public Purchase Purchase { get; set; }

    public BuySkuItemRequest( Purchase purchase ) {
      this.Purchase = purchase;
    }


    #region Initializer

    static BuySkuItemRequest( ) {
      TypeRepository.Register( typeof( BuySkuItemRequest ), new ComplexTypeInfo( typeof( BuySkuItemRequest ), new RecordFieldInfo[] {
        new RecordFieldInfo( typeof( Purchase ), "purchase", 0, false )
      }, -1532762873, ( ) => default( BuySkuItemRequest ), null ) );
    }

    #endregion

    #region IRecordAccessor Members

    object IRecordAccessor.Get( int index ) {
      switch ( index ) {
        case 0: return this.Purchase;
      }
      return null;
    }

    /// <summary>
    /// Purchase is the only field and is not numeric, so GetNumber always returns default(Number)
    /// and SetNumber does nothing.
    /// </summary>
    Number IRecordNumberAccessor.GetNumber( int index ) {
      switch ( index ) {
      }
      return default( Number );
    }

    /// <summary>
    /// Index 0 needs a value castable to Purchase, and any other index is ignored.
    /// </summary>
    void IRecordAccessor.Set( int index, object value ) {
      switch ( index ) {
        case 0: this.Purchase = ( Purchase )value; break;
      }
    }

    void IRecordNumberAccessor.SetNumber( int index, Number value ) {
      switch ( index ) {
      }
    }

    #endregion
  }
}
