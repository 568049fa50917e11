/*
 * Defines request and response records whose fields can be read and written by number. Each class
 * registers a field table with TypeRepository in its static constructor, listing each field's
 * type, wire name and index, together with a factory that makes an empty instance. The
 * IRecordAccessor Get and Set switches use those same indices, so a table entry and its switch
 * case must stay in step. Response classes pass injected repositories down to their nested values
 * and expose sync differences through ISyncDifferenceResponse.Items.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;

namespace Belsavio.DataModels
{
    /// <summary>
    /// Response holding a single bookmark difference, reported to sync consumers as one item named
    /// "Bookmarks".
    /// </summary>
    public class AddBookmarkResponse : IRecordAccessor, ISyncDifferenceResponse
    {
        public SyncDifference<Bookmark> Bookmarks { get; set; }

        public AddBookmarkResponse() { }
        /// <summary>
        /// A null argument leaves Bookmarks null. Otherwise a deep clone is stored, so later
        /// changes to the caller's object do not reach this record.
        /// </summary>
        public AddBookmarkResponse( SyncDifference<Bookmark> bookmarks )
        {
            if ( bookmarks != null )
                Bookmarks = bookmarks.DeepClone();
        }
        /// <summary>
        /// Copies through the cloning constructor, so the copy shares no Bookmarks object with x. A
        /// null x throws NullReferenceException.
        /// </summary>
        public AddBookmarkResponse( AddBookmarkResponse x ) : this( x.Bookmarks ) { }
        /// <summary>
        /// Runs once, before the type is first used, so the type is registered before it is read or
        /// written by index. The single field entry uses index 0, which matches case 0 in Get and
        /// Set. The numeric argument is passed as given.
        /// </summary>
        static AddBookmarkResponse()
        {
            TypeRepository.Register( typeof( AddBookmarkResponse ), new ComplexTypeInfo( typeof( AddBookmarkResponse ), new RecordFieldInfo[]{ 
							new RecordFieldInfo( typeof( SyncDifference<Bookmark> ), "bookmarks", 0 ), 
						}, 619419088, New, null ) );
        }

        /// <summary>
        /// Factory given to the registration. Together with Set, it lets records be built field by
        /// field from an empty instance.
        /// </summary>
        static AddBookmarkResponse New() { return new AddBookmarkResponse(); }

        /// <summary>
        /// Any index other than 0 returns null instead of throwing.
        /// </summary>
        object IRecordAccessor.Get( int index )
        {
            switch ( index )
            {
                case 0: return Bookmarks;
            }
            return null;
        }
        /// <summary>
        /// Unknown indices are ignored silently. A value of the wrong type makes the cast throw
        /// InvalidCastException.
        /// </summary>
        void IRecordAccessor.Set( int index, object value )
        {
            switch ( index )
            {
                case 0: Bookmarks = ( SyncDifference<Bookmark> ) value; break;
            }
        }

        /// <summary>
        /// This iterator is lazy: Bookmarks is checked when the sequence is enumerated, not when
        /// the property is read. It yields zero items or one.
        /// </summary>
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                if ( Bookmarks != null ) yield return new SyncDifferenceItem( "Bookmarks", Bookmarks );
            }
        }
    }

    /// <summary>
    /// Request with three integer fields. Indices 0, 1 and 2 map to equipment_id, slot and
    /// enhancer_id, in the same order as the constructor parameters.
    /// </summary>
    public class AddEnhancerRequest : IRecordAccessor
    {
        public int EquipmentId { get; set; }
        public int Slot { get; set; }
        public int EnhancerId { get; set; }

        public AddEnhancerRequest() { }
        public AddEnhancerRequest( int equipmentId, int slot, int enhancerId )
        {
            EquipmentId = equipmentId;
            Slot = slot;
            EnhancerId = enhancerId;
        }
        public AddEnhancerRequest( AddEnhancerRequest x ) : this( x.EquipmentId, x.Slot, x.EnhancerId ) { }
        static AddEnhancerRequest()
        {
            TypeRepository.Register( typeof( AddEnhancerRequest ), new ComplexTypeInfo( typeof( AddEnhancerRequest ), new RecordFieldInfo[]{ 
							new RecordFieldInfo( typeof( int ), "equipment_id", 0 ), 
							new RecordFieldInfo( typeof( int ), "slot", 1 ), 
							new RecordFieldInfo( typeof( int ), "enhancer_id", 2 ),
						}, -822401505, New, null ) );
        }

        static AddEnhancerRequest New() { return new AddEnhancerRequest(); }

        /// <summary>
        /// Returns the value boxed as object. Unmatched indices give null.
        /// </summary>
        object IRecordAccessor.Get( int index )
        {
            switch ( index )
            {
                case 0: return EquipmentId;
                case 1: return Slot;
                case 2: return EnhancerId;
            }
            return null;
        }
        void IRecordAccessor.Set( int index, object value )
        {
            switch ( index )
            {
                // This is an unboxing cast, so the value must be a boxed int. A boxed long throws
                // InvalidCastException, and null throws NullReferenceException.
                case 0: EquipmentId = ( int ) value; break;
                case 1: Slot = ( int ) value; break;
                case 2: EnhancerId = ( int ) value; break;
            }
        }
    }

    /// <summary>
    /// Response wrapping one SyncDifferences value. It takes both repositories through IDependent
    /// and exposes the nested differences as its own items.
    /// </summary>
    public class AddEnhancerResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>, ISyncDifferenceResponse
    {
        /// <summary>
        /// Keep the most recently injected repositories. They are assigned only through the
        /// explicit SetRepository implementations below.
        /// </summary>
        protected MasterRepository _masters;
        protected SyncRepository _inventories;

        public SyncDifferences Sync { get; set; }

        public AddEnhancerResponse() { }
        /// <summary>
        /// A null sync leaves Sync null. A non-null one is deep-cloned.
        /// </summary>
        public AddEnhancerResponse( SyncDifferences sync )
        {
            if ( sync != null )
                Sync = sync.DeepClone();
        }
        public AddEnhancerResponse( AddEnhancerResponse x ) : this( x.Sync ) { }
        static AddEnhancerResponse()
        {
            TypeRepository.Register( typeof( AddEnhancerResponse ), new ComplexTypeInfo( typeof( AddEnhancerResponse ), new RecordFieldInfo[]{ 
							new RecordFieldInfo( typeof( SyncDifferences ), "sync", 0 ), 
						}, 582024208, New, null ) );
        }

        static AddEnhancerResponse New() { return new AddEnhancerResponse(); }

        object IRecordAccessor.Get( int index )
        {
            switch ( index )
            {
                case 0: return Sync;
            }
            return null;
        }
        void IRecordAccessor.Set( int index, object value )
        {
            switch ( index )
            {
                case 0: Sync = ( SyncDifferences ) value; break;
            }
        }

        /// <summary>
        /// Stores the repository, then forwards it to Sync if Sync is already set. A Sync assigned
        /// later through Set does not receive it, so injection must come after the fields are
        /// filled.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository( MasterRepository repository )
        {
            _masters = repository;
            if ( Sync != null ) Sync.SetRepository( repository );
        }
        /// <summary>
        /// Works the same way for the sync repository. Each repository type is forwarded
        /// independently, so each one needs its own call.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository( SyncRepository repository )
        {
            _inventories = repository;
            if ( Sync != null ) Sync.SetRepository( repository );
        }

        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                // Passes through every item produced by Sync's own Items, in its order. A null
                // Sync yields an empty sequence.
                if ( Sync != null ) foreach ( var x in ( ( ISyncDifferenceResponse ) Sync ).Items ) yield return x;
            }
        }
    }

    /// <summary>
    /// Request with four integer fields. Indices 0 to 3 map to valiant_id, suite, slot and
    /// equipment_id.
    /// </summary>
    public class AddEquipmentRequest : IRecordAccessor
    {
        public int ValiantId { get; set; }
        public int Suite { get; set; }
        public int Slot { get; set; }
        public int EquipmentId { get; set; }

        public AddEquipmentRequest() { }
        public AddEquipmentRequest( int valiantId, int suite, int slot, int equipmentId )
        {
            ValiantId = valiantId;
            Suite = suite;
            Slot = slot;
            EquipmentId = equipmentId;
        }
        /// <summary>
        /// All fields are value types, so the copy shares nothing with x.
        /// </summary>
        public AddEquipmentRequest( AddEquipmentRequest x ) : this( x.ValiantId, x.Suite, x.Slot, x.EquipmentId ) { }
        static AddEquipmentRequest()
        {
            TypeRepository.Register( typeof( AddEquipmentRequest ), new ComplexTypeInfo( typeof( AddEquipmentRequest ), new RecordFieldInfo[]{ 
							new RecordFieldInfo( typeof( int ), "valiant_id", 0 ), 
							new RecordFieldInfo( typeof( int ), "suite", 1 ), 
							new RecordFieldInfo( typeof( int ), "slot", 2 ), 
							new RecordFieldInfo( typeof( int ), "equipment_id", 3 ),
						}, -704460902, New, null ) );
        }

        static AddEquipmentRequest New() { return new AddEquipmentRequest(); }

        object IRecordAccessor.Get( int index )
        {
            switch ( index )
            {
                case 0: return ValiantId;
                case 1: return Suite;
                case 2: return Slot;
                case 3: return EquipmentId;
            }
            return null;
        }
        void IRecordAccessor.Set( int index, object value )
        {
            switch ( index )
            {
                // Each case unboxes to int, so a value of another boxed type throws
                // InvalidCastException.
                case 0: ValiantId = ( int ) value; break;
                case 1: Suite = ( int ) value; break;
                case 2: Slot = ( int ) value; break;
                case 3: EquipmentId = ( int ) value; break;
            }
        }
    }

    /// <summary>
    /// Built the same way as AddEnhancerResponse: one cloned SyncDifferences field, repository
    /// forwarding, and items delegated to Sync.
    /// </summary>
    public class AddEquipmentResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>, ISyncDifferenceResponse
    {
        protected MasterRepository _masters;
        protected SyncRepository _inventories;

        public SyncDifferences Sync { get; set; }

        public AddEquipmentResponse() { }
        public AddEquipmentResponse( SyncDifferences sync )
        {
            if ( sync != null )
                Sync = sync.DeepClone();
        }
        public AddEquipmentResponse( AddEquipmentResponse x ) : this( x.Sync ) { }
        static AddEquipmentResponse()
        {
            TypeRepository.Register( typeof( AddEquipmentResponse ), new ComplexTypeInfo( typeof( AddEquipmentResponse ), new RecordFieldInfo[]{ 
							new RecordFieldInfo( typeof( SyncDifferences ), "sync", 0 ), 
						}, -580978916, New, null ) );
        }

        static AddEquipmentResponse New() { return new AddEquipmentResponse(); }

        object IRecordAccessor.Get( int index )
        {
            switch ( index )
            {
                case 0: return Sync;
            }
            return null;
        }
        void IRecordAccessor.Set( int index, object value )
        {
            switch ( index )
            {
                case 0: Sync = ( SyncDifferences ) value; break;
            }
        }

        /// <summary>
        /// Forwarding happens only if Sync is non-null at the time of the call.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository( MasterRepository repository )
        {
            _masters = repository;
            if ( Sync != null ) Sync.SetRepository( repository );
        }
        void IDependent<SyncRepository>.SetRepository( SyncRepository repository )
        {
            _inventories = repository;
            if ( Sync != null ) Sync.SetRepository( repository );
        }

        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                // Yields nothing when Sync is null. Otherwise it yields exactly the items of the
                // nested SyncDifferences.
                if ( Sync != null ) foreach ( var x in ( ( ISyncDifferenceResponse ) Sync ).Items ) yield return x;
            }
        }
    }

    /// <summary>
    /// Request carrying an array of alliance administration entries as its single field.
    /// </summary>
    public class AdministerAllianceRequest : IRecordAccessor
    {
        public AllianceAdministration[] Authority { get; set; }

        public AdministerAllianceRequest() { }
        /// <summary>
        /// Builds a new array of per-element deep clones, keeping the original order. For example,
        /// two entries become a length-2 array of clones, and an empty sequence gives an empty
        /// array rather than null. A null argument leaves Authority null, and a null element throws
        /// inside the lambda.
        /// </summary>
        public AdministerAllianceRequest( IEnumerable<AllianceAdministration> authority )
        {
            if ( authority != null )
                Authority = authority.Select( ( a ) => a.DeepClone() ).ToArray();
        }
        /// <summary>
        /// Passes x's array as the sequence, so the copy gets a new array with cloned elements.
        /// </summary>
        public AdministerAllianceRequest( AdministerAllianceRequest x ) : this( x.Authority ) { }
        static AdministerAllianceRequest()
        {
            TypeRepository.Register( typeof( AdministerAllianceRequest ), new ComplexTypeInfo( typeof( AdministerAllianceRequest ), new RecordFieldInfo[]{ 
							new RecordFieldInfo( typeof( AllianceAdministration[] ), "authority", 0 ), 
						}, -691601867, New, null ) );
        }

        static AdministerAllianceRequest New() { return new AdministerAllianceRequest(); }

        object IRecordAccessor.Get( int index )
        {
            switch ( index )
            {
                case 0: return Authority;
            }
            return null;
        }
        void IRecordAccessor.Set( int index, object value )
        {
            switch ( index )
            {
                // Unlike the constructor, this stores the array as given, without cloning.
                case 0: Authority = ( AllianceAdministration[] ) value; break;
            }
        }
    }

    /// <summary>
    /// Response with two fields: an alliance detail at index 0 and sync differences at index 1.
    /// </summary>
    public class AdministerAllianceResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>, ISyncDifferenceResponse
    {
        protected MasterRepository _masters;
        protected SyncRepository _inventories;

        public AllianceDetail Detail { get; set; }
        public SyncDifferences Sync { get; set; }

        public AdministerAllianceResponse() { }
        /// <summary>
        /// Each argument is checked and cloned on its own, so either one can be null while the
        /// other is still set.
        /// </summary>
        public AdministerAllianceResponse( AllianceDetail detail, SyncDifferences sync )
        {
            if ( detail != null )
                Detail = detail.DeepClone();
            if ( sync != null )
                Sync = sync.DeepClone();
        }
        public AdministerAllianceResponse( AdministerAllianceResponse x ) : this( x.Detail, x.Sync ) { }
        static AdministerAllianceResponse()
        {
            TypeRepository.Register( typeof( AdministerAllianceResponse ), new ComplexTypeInfo( typeof( AdministerAllianceResponse ), new RecordFieldInfo[]{ 
							new RecordFieldInfo( typeof( AllianceDetail ), "detail", 0 ), 
							new RecordFieldInfo( typeof( SyncDifferences ), "sync", 1 ),
						}, -519285881, New, null ) );
        }

        static AdministerAllianceResponse New() { return new AdministerAllianceResponse(); }

        object IRecordAccessor.Get( int index )
        {
            switch ( index )
            {
                case 0: return Detail;
                case 1: return Sync;
            }
            return null;
        }
        void IRecordAccessor.Set( int index, object value )
        {
            switch ( index )
            {
                case 0: Detail = ( AllianceDetail ) value; break;
                case 1: Sync = ( SyncDifferences ) value; break;
            }
        }

        /// <summary>
        /// Forwards the repository to both nested values, skipping whichever is null.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository( MasterRepository repository )
        {
            _masters = repository;
            if ( Detail != null ) Detail.SetRepository( repository );
            if ( Sync != null ) Sync.SetRepository( repository );
        }
        /// <summary>
        /// Done in the same order as the master repository case: store the repository first, then
        /// forward it to Detail, then to Sync.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository( SyncRepository repository )
        {
            _inventories = repository;
            if ( Detail != null ) Detail.SetRepository( repository );
            if ( Sync != null ) Sync.SetRepository( repository );
        }

        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                // Only Sync contributes items. Detail is never reported through Items, even when
                // it is set.
                if ( Sync != null ) foreach ( var x in ( ( ISyncDifferenceResponse ) Sync ).Items ) yield return x;
            }
        }
    }
}
