/*
 * Carries the result of a shop purchase as one sync difference per category: points, consumables,
 * equipment, enhancers, materials and treasure boxes. It registers these six fields with
 * TypeRepository and exposes them by index 0 to 5 through Get and Set. The Number accessors have
 * no cases because no field is numeric. The SetRepository methods pass each repository to the
 * fields that take it, and Items yields the non-null fields as named entries.
 */
namespace Belsavio.DataModels
{
  using System.Collections.Generic;
  
  using GeneratedCommon.Repository;

  using GeneratedCommon;
  using GeneratedCommon.Dependency;
  using GeneratedCommon.Serialization;
  using GeneratedCommon.Reflection;

  public struct BuyShopItemResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>, ISyncDifferenceResponse {

    public SyncDifference<ParameterIndexedValue> Points { get; set; }

    public SyncDifference<Consumable> Consumables { get; set; }

    public SyncDifference<Equipment> Equipments { get; set; }

    public SyncDifference<Enhancer> Enhancers { get; set; }

    public SyncDifference<Material> Materials { get; set; }

    public SyncDifference<TreasureBox> TreasureBoxes { get; set; }

    /// <summary>
    /// Any argument may be null, because the repository methods and Items skip null fields.
    /// </summary>
    public BuyShopItemResponse( SyncDifference<ParameterIndexedValue> points, SyncDifference<Consumable> consumables, SyncDifference<Equipment> equipments, SyncDifference<Enhancer> enhancers, SyncDifference<Material> materials, SyncDifference<TreasureBox> treasureBoxes ) {
      this.Points = points;
      this.Consumables = consumables;
      this.Equipments = equipments;
      this.Enhancers = enhancers;
      this.Materials = materials;
      this.TreasureBoxes = treasureBoxes;
    }


    #region Initializer

    static BuyShopItemResponse( ) {
      // Each entry here is a single SyncDifference, not an array as in the point-shop response.
      // Set must be given exactly that type, or its cast throws InvalidCastException.
      TypeRepository.Register( typeof( BuyShopItemResponse ), new ComplexTypeInfo( typeof( BuyShopItemResponse ), new RecordFieldInfo[] {
        new RecordFieldInfo( typeof( SyncDifference<ParameterIndexedValue> ), "points", 0, false ),
        new RecordFieldInfo( typeof( SyncDifference<Consumable> ), "consumables", 1, false ),
        new RecordFieldInfo( typeof( SyncDifference<Equipment> ), "equipments", 2, false ),
        new RecordFieldInfo( typeof( SyncDifference<Enhancer> ), "enhancers", 3, false ),
        new RecordFieldInfo( typeof( SyncDifference<Material> ), "materials", 4, false ),
        new RecordFieldInfo( typeof( SyncDifference<TreasureBox> ), "treasure_boxes", 5, false )
      }, -302247955, ( ) => default( BuyShopItemResponse ), null ) );
    }

    #endregion

    #region IRecordAccessor Members

    /// <summary>
    /// Returns the field for index 0 to 5, matching the registered indexes. Any other index gives
    /// null.
    /// </summary>
    object IRecordAccessor.Get( int index ) {
      switch ( index ) {
        case 0: return this.Points;
        case 1: return this.Consumables;
        case 2: return this.Equipments;
        case 3: return this.Enhancers;
        case 4: return this.Materials;
        case 5: return this.TreasureBoxes;
      }
      return null;
    }

    /// <summary>
    /// Always returns default(Number), whatever the index.
    /// </summary>
    Number IRecordNumberAccessor.GetNumber( int index ) {
      switch ( index ) {
      }
      return default( Number );
    }

    /// <summary>
    /// An index outside 0 to 5 is ignored without error.
    /// </summary>
    void IRecordAccessor.Set( int index, object value ) {
      switch ( index ) {
        case 0: this.Points = ( SyncDifference<ParameterIndexedValue> )value; break;
        case 1: this.Consumables = ( SyncDifference<Consumable> )value; break;
        case 2: this.Equipments = ( SyncDifference<Equipment> )value; break;
        case 3: this.Enhancers = ( SyncDifference<Enhancer> )value; break;
        case 4: this.Materials = ( SyncDifference<Material> )value; break;
        case 5: this.TreasureBoxes = ( SyncDifference<TreasureBox> )value; break;
      }
    }

    void IRecordNumberAccessor.SetNumber( int index, Number value ) {
      switch ( index ) {
      }
    }

    #endregion

    #region IDependent<SyncRepository> Members

    /// <summary>
    /// Only Equipments and Enhancers receive the SyncRepository, and the other fields are left
    /// untouched.
    /// </summary>
    void IDependent<SyncRepository>.SetRepository( SyncRepository repository ) {
      if ( this.Equipments != null ) this.Equipments.SetRepository<SyncRepository>( repository );
      if ( this.Enhancers != null ) this.Enhancers.SetRepository<SyncRepository>( repository );
    }

    #endregion

    #region IDependent<MasterRepository> Members

    /// <summary>
    /// Every field except Points receives the MasterRepository when it is not null. If both
    /// SetRepository methods are called, Equipments and Enhancers end up with both repositories.
    /// </summary>
    void IDependent<MasterRepository>.SetRepository( MasterRepository repository ) {
      if ( this.Consumables != null ) this.Consumables.SetRepository<MasterRepository>( repository );
      if ( this.Equipments != null ) this.Equipments.SetRepository<MasterRepository>( repository );
      if ( this.Enhancers != null ) this.Enhancers.SetRepository<MasterRepository>( repository );
      if ( this.Materials != null ) this.Materials.SetRepository<MasterRepository>( repository );
      if ( this.TreasureBoxes != null ) this.TreasureBoxes.SetRepository<MasterRepository>( repository );
    }

    #endregion

    #region ISyncDifferenceResponse Members

    /// <summary>
    /// Yields lazily in a fixed order, one entry per non-null field, each labelled with its
    /// property name. If only Consumables and TreasureBoxes are set, enumeration gives two items,
    /// Consumables first. If no field is set, the sequence is empty.
    /// </summary>
    IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items {
      get {
        if ( this.Points != null ) yield return new SyncDifferenceItem( "Points", this.Points );
        if ( this.Consumables != null ) yield return new SyncDifferenceItem( "Consumables", this.Consumables );
        if ( this.Equipments != null ) yield return new SyncDifferenceItem( "Equipments", this.Equipments );
        if ( this.Enhancers != null ) yield return new SyncDifferenceItem( "Enhancers", this.Enhancers );
        if ( this.Materials != null ) yield return new SyncDifferenceItem( "Materials", this.Materials );
        if ( this.TreasureBoxes != null ) yield return new SyncDifferenceItem( "TreasureBoxes", this.TreasureBoxes );
      }
    }

    #endregion
  }
}
