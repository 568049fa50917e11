/*
 * Defines the abstract base record for timed war events, which has four variants chosen by
 * discriminator in New. It holds an id, a start/end window and display fields, all registered with
 * TypeRepository and mirrored in IRecordAccessor Get/Set. Remaining time and progress are computed
 * from the current server time of a SyncRepository injected through SetRepository. SetRepository
 * must run before either is read.
 */
using System;

using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;
using WelneLio;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public abstract class WarEvent : IExpiration, IRecordAccessor, IIdentifiable, IDependent<SyncRepository>
    {
		/// <summary>
		/// This field stays null until SetRepository is called. Until then, RemainderTime and
		/// Progress throw NullReferenceException.
		/// </summary>
		protected SyncRepository _inventories;

	    public TimeSpan RemainderTime
	    {
		    get
		    {
			    // The remaining time is clamped at zero once the end has passed. For example, with
			    // an end of 18:00, a time of 17:30 gives 30 minutes and 18:05 gives zero.
			    var remainder = this.EndDate - this._inventories.Time.CurrentServerTime;
			    return remainder.Ticks > 0 ? remainder : TimeSpan.Zero;
		    }
	    }

	    /// <summary>
	    /// The event expires one second after EndDate.
	    /// </summary>
	    DateTimeOffset IExpiration.ExpiredDate => this.EndDate + TimeSpan.FromSeconds( 1 );
	    public float Progress => MyMath.Normalize( this._inventories.Time.CurrentServerTime, this.StartDate, this.EndDate );

	    public virtual WarEventType Discriminator => default( WarEventType );

	    public int Id { get; set; }
	    public DateTimeOffset StartDate { get; set; }
	    public DateTimeOffset EndDate { get; set; }
	    public bool IsVisible { get; set; }
	    public string Description { get; set; }
	    public string FieldBgmName { get; set; }
	    public int ImageId { get; set; }

	    public WarEvent()
	    {
	    }

	    public WarEvent( int id, DateTimeOffset startDate, DateTimeOffset endDate, bool isVisible, string description, string fieldBgmName, int imageId )
	    {
		    this.Id = id;
		    this.StartDate = startDate;
		    this.EndDate = endDate;
		    this.IsVisible = isVisible;
		    this.Description = description;
		    this.FieldBgmName = fieldBgmName;
		    this.ImageId = imageId;
	    }

	    public WarEvent( WarEvent x ) : this( x.Id, x.StartDate, x.EndDate, x.IsVisible, x.Description, x.FieldBgmName, x.ImageId )
	    {
	    }

	    public static WarEvent New( WarEventType disc )
	    {
		    // Three values map to their own types. Any other value, including the default, yields
		    // the unique-boss variant.
		    switch ( disc )
		    {
			    case WarEventType.CrystalCastleDomination:
				    return new WarEventCrystalCastleDomination();
			    case WarEventType.CrystalCastleWishSelecting:
				    return new WarEventCrystalCastleWishSelecting();
			    case WarEventType.LightMode:
				    return new WarEventLightMode();
			    default:
				    return new WarEventCrystalCastleUniqueBoss();
		    }
	    }

	    static WarEvent()
	    {
		    var childTypes = new[]
		    {
			    typeof( WarEventCrystalCastleUniqueBoss ), typeof( WarEventCrystalCastleDomination ),
			    typeof( WarEventCrystalCastleWishSelecting ), typeof( WarEventLightMode ),
		    };
		    // The field indices 0 to 6 must match the Get and Set switches.
		    TypeRepository.Register( typeof( WarEvent ), new MergedBaseTypeInfo( typeof( WarEvent ), new[]
		    {
			    new RecordFieldInfo( typeof( int ), "id", 0 ),
			    new RecordFieldInfo( typeof( DateTimeOffset ), "start_date", 1 ),
			    new RecordFieldInfo( typeof( DateTimeOffset ), "end_date", 2 ),
			    new RecordFieldInfo( typeof( bool ), "is_visible", 3 ),
			    new RecordFieldInfo( typeof( string ), "description", 4 ),
			    new RecordFieldInfo( typeof( string ), "field_bgm_name", 5 ),
			    new RecordFieldInfo( typeof( int ), "image_id", 6 ),
		    }, -599362787, childTypes, ( Func< object, IRecordAccessor > )null ) );
	    }

	    object IRecordAccessor.Get( int index )
	    {
		    switch ( index )
		    {
			    case 0:
				    return this.Id;
			    case 1:
				    return this.StartDate;
			    case 2:
				    return this.EndDate;
			    case 3:
				    return this.IsVisible;
			    case 4:
				    return this.Description;
			    case 5:
				    return this.FieldBgmName;
			    case 6:
				    return this.ImageId;
			    default:
				    return null;
		    }
	    }

	    void IRecordAccessor.Set( int index, object value )
	    {
		    // Each value must match the property type exactly for unboxing to succeed. An unknown
		    // index is ignored.
		    switch ( index )
		    {
			    case 0:
				    this.Id = ( int )value;
				    break;
			    case 1:
				    this.StartDate = ( DateTimeOffset )value;
				    break;
			    case 2:
				    this.EndDate = ( DateTimeOffset )value;
				    break;
			    case 3:
				    this.IsVisible = ( bool )value;
				    break;
			    case 4:
				    this.Description = ( string )value;
				    break;
			    case 5:
				    this.FieldBgmName = ( string )value;
				    break;
			    case 6:
				    this.ImageId = ( int )value;
				    break;
		    }
	    }

	    /// <summary>
	    /// Exposes the int Id through an explicit cast to Identity for IIdentifiable.
	    /// </summary>
	    Identity IIdentifiable.Id => ( Identity )this.Id;

		void IDependent<SyncRepository>.SetRepository( SyncRepository repository )
		{
			this._inventories = repository;
		}
	}
}
