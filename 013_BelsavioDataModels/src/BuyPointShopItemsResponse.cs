/*
 * Carries the result of a point-shop purchase: the item bought, per-category arrays of sync
 * differences, and a nested SyncDifferences set. After registration with TypeRepository, generic
 * code reads and writes the eight fields by index through Get and Set. None of the fields is
 * numeric, so GetNumber and SetNumber do nothing. The two SetRepository methods hand a
 * SyncRepository or MasterRepository on to the fields that take it. Items lists the non-null
 * differences for consumers of ISyncDifferenceResponse.
 */
namespace Belsavio.DataModels
{
  using System.Collections.Generic;
  
  using GeneratedCommon.Repository;

  using GeneratedCommon;
  using GeneratedCommon.Dependency;
  using GeneratedCommon.Serialization;
  using GeneratedCommon.Reflection;

  public struct BuyPointShopItemsResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>, ISyncDifferenceResponse {

    public PointShopItem Item { get; set; }

    public SyncDifference<ParameterIndexedValue>[] Points { get; set; }

    public SyncDifference<Consumable>[] Consumables { get; set; }

    public SyncDifference<Equipment>[] Equipments { get; set; }

    public SyncDifference<Enhancer>[] Enhancers { get; set; }

    public SyncDifference<Material>[] Materials { get; set; }

    public SyncDifference<TreasureBox>[] TreasureBoxes { get; set; }

    public SyncDifferences Sync { get; set; }

    public BuyPointShopItemsResponse( PointShopItem item, SyncDifference<ParameterIndexedValue>[] points, SyncDifference<Consumable>[] consumables, SyncDifference<Equipment>[] equipments, SyncDifference<Enhancer>[] enhancers, SyncDifference<Material>[] materials, SyncDifference<TreasureBox>[] treasureBoxes, SyncDifferences sync ) {
      this.Item           = item;
      this.Points         = points;
      this.Consumables    = consumables;
      this.Equipments     = equipments;
      this.Enhancers      = enhancers;
      this.Materials      = materials;
      this.TreasureBoxes  = treasureBoxes;
      this.Sync           = sync;
    }


    #region Initializer

    /// <summary>
    /// Indexes 0 to 7 here are the case numbers used by Get and Set below. A new field needs the
    /// same index in all three places.
    /// </summary>
    static BuyPointShopItemsResponse( ) {
      TypeRepository.Register( typeof( BuyPointShopItemsResponse ), new ComplexTypeInfo( typeof( BuyPointShopItemsResponse ), new RecordFieldInfo[] {
        new RecordFieldInfo( typeof( PointShopItem ), "item", 0, false ),
        new RecordFieldInfo( typeof( SyncDifference<ParameterIndexedValue>[] ), "points", 1, false ),
        new RecordFieldInfo( typeof( SyncDifference<Consumable>[] ), "consumables", 2, false ),
        new RecordFieldInfo( typeof( SyncDifference<Equipment>[] ), "equipments", 3, false ),
        new RecordFieldInfo( typeof( SyncDifference<Enhancer>[] ), "enhancers", 4, false ),
        new RecordFieldInfo( typeof( SyncDifference<Material>[] ), "materials", 5, false ),
        new RecordFieldInfo( typeof( SyncDifference<TreasureBox>[] ), "treasure_boxes", 6, false ),
        new RecordFieldInfo( typeof( SyncDifferences ), "sync", 7, false )
      }, -1974761598, ( ) => default( BuyPointShopItemsResponse ), null ) );
    }

    #endregion

    #region IRecordAccessor Members

    object IRecordAccessor.Get( int index ) {
      switch ( index ) {
        case 0: return this.Item;
        case 1: return this.Points;
        case 2: return this.Consumables;
        case 3: return this.Equipments;
        case 4: return this.Enhancers;
        case 5: return this.Materials;
        case 6: return this.TreasureBoxes;
        case 7: return this.Sync;
      }
      return null;
    }

    /// <summary>
    /// There is no case because no field is numeric, so every index yields default(Number).
    /// </summary>
    Number IRecordNumberAccessor.GetNumber( int index ) {
      switch ( index ) {
      }
      return default( Number );
    }

    /// <summary>
    /// Because this is an explicit interface member on a struct, Set runs on a boxed copy. A struct
    /// variable cast to IRecordAccessor is not itself changed. A value of the wrong runtime type
    /// throws InvalidCastException, and an unknown index is ignored.
    /// </summary>
    void IRecordAccessor.Set( int index, object value ) {
      switch ( index ) {
        case 0: this.Item = ( PointShopItem )value; break;
        case 1: this.Points = ( SyncDifference<ParameterIndexedValue>[] )value; break;
        case 2: this.Consumables = ( SyncDifference<Consumable>[] )value; break;
        case 3: this.Equipments = ( SyncDifference<Equipment>[] )value; break;
        case 4: this.Enhancers = ( SyncDifference<Enhancer>[] )value; break;
        case 5: this.Materials = ( SyncDifference<Material>[] )value; break;
        case 6: this.TreasureBoxes = ( SyncDifference<TreasureBox>[] )value; break;
        case 7: this.Sync = ( SyncDifferences )value; break;
      }
    }

    void IRecordNumberAccessor.SetNumber( int index, Number value ) {
      switch ( index ) {
      }
    }

    #endregion

    #region IDependent<SyncRepository> Members

    /// <summary>
    /// Only Item, Equipments, Enhancers and Sync receive the SyncRepository. Each gets it only when
    /// it is not null, so a partly filled response is accepted.
    /// </summary>
    void IDependent<SyncRepository>.SetRepository( SyncRepository repository ) {
      if ( this.Item != null ) this.Item.SetRepository<SyncRepository>( repository );
      // Array fields use the overload that also names the element type, here
      // SyncDifference<Equipment>. Item and Sync use the overload with a single type argument.
      if ( this.Equipments != null ) this.Equipments.SetRepository<SyncDifference<Equipment>, SyncRepository>( repository );
      if ( this.Enhancers != null ) this.Enhancers.SetRepository<SyncDifference<Enhancer>, SyncRepository>( repository );
      if ( this.Sync != null ) this.Sync.SetRepository<SyncRepository>( repository );
    }

    #endregion

    #region IDependent<MasterRepository> Members

    /// <summary>
    /// Every field except Points receives the MasterRepository, in declaration order, each behind a
    /// null check.
    /// </summary>
    void IDependent<MasterRepository>.SetRepository( MasterRepository repository ) {
      if ( this.Item != null ) this.Item.SetRepository<MasterRepository>( repository );
      if ( this.Consumables != null ) this.Consumables.SetRepository<SyncDifference<Consumable>, MasterRepository>( repository );
      if ( this.Equipments != null ) this.Equipments.SetRepository<SyncDifference<Equipment>, MasterRepository>( repository );
      if ( this.Enhancers != null ) this.Enhancers.SetRepository<SyncDifference<Enhancer>, MasterRepository>( repository );
      if ( this.Materials != null ) this.Materials.SetRepository<SyncDifference<Material>, MasterRepository>( repository );
      if ( this.TreasureBoxes != null ) this.TreasureBoxes.SetRepository<SyncDifference<TreasureBox>, MasterRepository>( repository );
      if ( this.Sync != null ) this.Sync.SetRepository<MasterRepository>( repository );
    }

    #endregion

    #region ISyncDifferenceResponse Members

    /// <summary>
    /// Runs lazily: nothing is yielded until enumeration, and the struct's state is copied when the
    /// getter is called. The order is fixed: Points, Consumables, Equipments, Enhancers, Materials,
    /// TreasureBoxes, then whatever Sync.GetSyncDifferenceItems returns. Item is never yielded.
    /// With only Materials and Sync set, the sequence is the Materials entry followed by Sync's
    /// items.
    /// </summary>
    IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items {
      get {
        // The label strings repeat the property names, so renaming a property without its label
        // makes the two differ.
        if ( this.Points != null ) yield return new SyncDifferenceItem( "Points", this.Points );
        if ( this.Consumables != null ) yield return new SyncDifferenceItem( "Consumables", this.Consumables );
        if ( this.Equipments != null ) yield return new SyncDifferenceItem( "Equipments", this.Equipments );
        if ( this.Enhancers != null ) yield return new SyncDifferenceItem( "Enhancers", this.Enhancers );
        if ( this.Materials != null ) yield return new SyncDifferenceItem( "Materials", this.Materials );
        if ( this.TreasureBoxes != null ) yield return new SyncDifferenceItem( "TreasureBoxes", this.TreasureBoxes );
        if ( this.Sync != null ) foreach ( var item in this.Sync.GetSyncDifferenceItems( ) ) yield return item;
      }
    }

    #endregion
  }
}
