/*
 * Defines the request and response records for an equipment removal call. The request names a
 * valiant by id plus a suite and slot number, and the response carries a SyncDifferences
 * container. Both register their field layouts and default factories with the reflection type
 * repository from static constructors, and both expose fields by index through explicit accessor
 * interfaces. The response forwards SyncRepository or MasterRepository instances into its
 * container. It also flattens the container's sync-difference items into its own Items sequence.
 */
using System.Collections.Generic;

using GeneratedCommon.Repository;

namespace Belsavio.DataModels
{
    public struct RemoveEquipmentFromRequest: global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor
    {
        public global::System.Int32 ValiantId { get; set; }
        public global::System.Int32 Suite { get; set; }
        public global::System.Int32 Slot { get; set; }
        public RemoveEquipmentFromRequest( global::System.Int32 valiantId, global::System.Int32 suite, global::System.Int32 slot )
        {
            this.ValiantId = valiantId;
            this.Suite = suite;
            this.Slot = slot;
        }
        static RemoveEquipmentFromRequest()
        {
            // The three fields occupy indices 0, 1 and 2 under "valiant_id", "suite" and "slot".
            // Every switch below uses the same numbering, so reordering them here without updating
            // the switches would mix up fields.
            global::GeneratedCommon.Reflection.TypeRepository.Register( typeof( global::Belsavio.DataModels.RemoveEquipmentFromRequest ), new global::GeneratedCommon.Reflection.ComplexTypeInfo( typeof( global::Belsavio.DataModels.RemoveEquipmentFromRequest ), new global::GeneratedCommon.Reflection.RecordFieldInfo[] { new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::System.Int32), "valiant_id", 0, true), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::System.Int32), "suite", 1, true), new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::System.Int32), "slot", 2, true) } , 1286388307 , () => new global::Belsavio.DataModels.RemoveEquipmentFromRequest(), null ) );
        }
        /// <summary>
        /// Example: a request built as (7, 2, 5) returns boxed 7, 2 and 5 for indices 0, 1 and 2.
        /// It returns null for index 3 or any negative index.
        /// </summary>
        object global::GeneratedCommon.Reflection.IRecordAccessor.Get( int index )
        {
            switch( index )
            {
                case 0: return this.ValiantId;
                case 1: return this.Suite;
                case 2: return this.Slot;
            }
            return null;
        }
        global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber( int index )
        {
            switch( index )
            {
                case 0: return ( global::GeneratedCommon.Serialization.Number )this.ValiantId;
                case 1: return ( global::GeneratedCommon.Serialization.Number )this.Suite;
                case 2: return ( global::GeneratedCommon.Serialization.Number )this.Slot;
            }
            return default( global::GeneratedCommon.Serialization.Number );
        }
        /// <summary>
        /// Each index writes one property, and an index outside 0 to 2 is ignored without error.
        /// The casts unbox, so the value must be a boxed Int32.
        /// </summary>
        void global::GeneratedCommon.Reflection.IRecordAccessor.Set( int index, object value )
        {
            switch( index )
            {
                case 0: this.ValiantId = ( global::System.Int32 )value; break;
                case 1: this.Suite = ( global::System.Int32 )value; break;
                case 2: this.Slot = ( global::System.Int32 )value; break;
            }
        }
        /// <summary>
        /// Uses the same index mapping as Set, but converts from Number through its explicit
        /// conversion to Int32.
        /// </summary>
        void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber( int index, global::GeneratedCommon.Serialization.Number value )
        {
            switch( index )
            {
                case 0: this.ValiantId = ( global::System.Int32 )value; break;
                case 1: this.Suite = ( global::System.Int32 )value; break;
                case 2: this.Slot = ( global::System.Int32 )value; break;
            }
        }
    }
    public struct RemoveEquipmentFromResponse: global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor, global::GeneratedCommon.IDependent<SyncRepository>, global::GeneratedCommon.IDependent<MasterRepository>, global::GeneratedCommon.Repository.ISyncDifferenceResponse
    {
        public global::Belsavio.DataModels.SyncDifferences Sync { get; set; }
        public RemoveEquipmentFromResponse( global::Belsavio.DataModels.SyncDifferences sync )
        {
            this.Sync = sync;
        }
        static RemoveEquipmentFromResponse()
        {
            // A single SyncDifferences container is the response's only field, at index 0 under
            // "sync".
            global::GeneratedCommon.Reflection.TypeRepository.Register( typeof( global::Belsavio.DataModels.RemoveEquipmentFromResponse ), new global::GeneratedCommon.Reflection.ComplexTypeInfo( typeof( global::Belsavio.DataModels.RemoveEquipmentFromResponse ), new global::GeneratedCommon.Reflection.RecordFieldInfo[] { new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.SyncDifferences), "sync", 0, false) } , -1205296995 , () => new global::Belsavio.DataModels.RemoveEquipmentFromResponse(), null ) );
        }
        object global::GeneratedCommon.Reflection.IRecordAccessor.Get( int index )
        {
            switch( index )
            {
                case 0: return this.Sync;
            }
            return null;
        }
        /// <summary>
        /// There are no numeric fields, so GetNumber always returns default(Number) and SetNumber
        /// ignores every call.
        /// </summary>
        global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber( int index )
        {
            switch( index )
            {
            }
            return default( global::GeneratedCommon.Serialization.Number );
        }
        void global::GeneratedCommon.Reflection.IRecordAccessor.Set( int index, object value )
        {
            switch( index )
            {
                case 0: this.Sync = ( global::Belsavio.DataModels.SyncDifferences )value; break;
            }
        }
        void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber( int index, global::GeneratedCommon.Serialization.Number value )
        {
            switch( index )
            {
            }
        }
        /// <summary>
        /// A null Sync skips forwarding. Otherwise the repository goes to the container through
        /// DependentExtensions, with only the repository as a type argument because Sync is not an
        /// array.
        /// </summary>
        void global::GeneratedCommon.IDependent<SyncRepository>.SetRepository( global::Belsavio.DataModels.SyncRepository repository )
        {
            if( this.Sync != null ) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository<global::Belsavio.DataModels.SyncRepository>( this.Sync, repository );
        }
        void global::GeneratedCommon.IDependent<MasterRepository>.SetRepository( global::Belsavio.DataModels.MasterRepository repository )
        {
            if( this.Sync != null ) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository<global::Belsavio.DataModels.MasterRepository>( this.Sync, repository );
        }
        /// <summary>
        /// Items are pulled lazily from Sync.GetSyncDifferenceItems as the caller enumerates.
        /// Because this is a struct iterator, it works on the copy of the struct taken when the
        /// getter was called. A null Sync yields an empty sequence.
        /// </summary>
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                if ( this.Sync != null )
                    foreach (var item in this.Sync.GetSyncDifferenceItems())
                        yield return item;
            }
        }
    }
}
