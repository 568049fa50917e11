/*
 * Defines the request and response records for removing a user from a blacklist. Each one
 * registers with the reflection type repository in its static constructor, so serialization code
 * can create it and reach its fields by index. The request carries one integer user id, and the
 * response carries an array of sync differences over user outlines. The response also passes
 * SyncRepository or MasterRepository instances down to the array's elements. It exposes the array
 * as a labelled sync-difference item for callers that apply sync changes.
 */
namespace Belsavio.DataModels
{
    public struct RemoveBlacklistRequest: global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor
    {
        public global::System.Int32 UserId { get; set; }
        public RemoveBlacklistRequest( global::System.Int32 userId )
        {
            this.UserId = userId;
        }
        static RemoveBlacklistRequest()
        {
            // Field index 0 maps to the wire name "user_id". Every accessor switch below uses the
            // same index, so the two must change together.
            global::GeneratedCommon.Reflection.TypeRepository.Register( typeof( global::Belsavio.DataModels.RemoveBlacklistRequest ), new global::GeneratedCommon.Reflection.ComplexTypeInfo( typeof( global::Belsavio.DataModels.RemoveBlacklistRequest ), new global::GeneratedCommon.Reflection.RecordFieldInfo[] { new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::System.Int32), "user_id", 0, true) } , 1144549260 , () => new global::Belsavio.DataModels.RemoveBlacklistRequest(), null ) );
        }
        object global::GeneratedCommon.Reflection.IRecordAccessor.Get( int index )
        {
            switch( index )
            {
                case 0: return this.UserId;
            }
            return null;
        }
        global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber( int index )
        {
            switch( index )
            {
                case 0: return ( global::GeneratedCommon.Serialization.Number )this.UserId;
            }
            return default( global::GeneratedCommon.Serialization.Number );
        }
        /// <summary>
        /// Only index 0 is handled, and other indices are ignored without error. The cast unboxes,
        /// so a boxed long or a null value throws. Because this is an explicit interface member on
        /// a struct, it writes to the boxed instance the caller holds, not to an unboxed variable.
        /// </summary>
        void global::GeneratedCommon.Reflection.IRecordAccessor.Set( int index, object value )
        {
            switch( index )
            {
                case 0: this.UserId = ( global::System.Int32 )value; break;
            }
        }
        void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber( int index, global::GeneratedCommon.Serialization.Number value )
        {
            switch( index )
            {
                case 0: this.UserId = ( global::System.Int32 )value; break;
            }
        }
    }
    public struct RemoveBlacklistResponse: global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor, global::GeneratedCommon.IDependent<SyncRepository>, global::GeneratedCommon.IDependent<MasterRepository>, global::GeneratedCommon.Repository.ISyncDifferenceResponse
    {
        public global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.UserOutline>[] BlacklistUsers { get; set; }
        public RemoveBlacklistResponse( global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.UserOutline>[] blacklistUsers )
        {
            this.BlacklistUsers = blacklistUsers;
        }
        static RemoveBlacklistResponse()
        {
            // Index 0 maps to "blacklist_users". The registered type is the full array type,
            // including its UserOutline element argument.
            global::GeneratedCommon.Reflection.TypeRepository.Register( typeof( global::Belsavio.DataModels.RemoveBlacklistResponse ), new global::GeneratedCommon.Reflection.ComplexTypeInfo( typeof( global::Belsavio.DataModels.RemoveBlacklistResponse ), new global::GeneratedCommon.Reflection.RecordFieldInfo[] { new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.UserOutline>[]), "blacklist_users", 0, false) } , -1508335208 , () => new global::Belsavio.DataModels.RemoveBlacklistResponse(), null ) );
        }
        object global::GeneratedCommon.Reflection.IRecordAccessor.Get( int index )
        {
            switch( index )
            {
                case 0: return this.BlacklistUsers;
            }
            return null;
        }
        /// <summary>
        /// The only field is not numeric, so the switch has no cases and every index yields
        /// default(Number). SetNumber below likewise ignores every call.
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
                case 0: this.BlacklistUsers = ( global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.UserOutline>[] )value; break;
            }
        }
        void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber( int index, global::GeneratedCommon.Serialization.Number value )
        {
            switch( index )
            {
            }
        }
        /// <summary>
        /// A null array is skipped. Otherwise the repository is forwarded to the array's elements
        /// through DependentExtensions.
        /// </summary>
        void global::GeneratedCommon.IDependent<SyncRepository>.SetRepository( global::Belsavio.DataModels.SyncRepository repository )
        {
            if( this.BlacklistUsers != null ) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository<global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.UserOutline>, global::Belsavio.DataModels.SyncRepository>( this.BlacklistUsers, repository );
        }
        void global::GeneratedCommon.IDependent<MasterRepository>.SetRepository( global::Belsavio.DataModels.MasterRepository repository )
        {
            if( this.BlacklistUsers != null ) global::GeneratedCommon.Dependency.DependentExtensions.SetRepository<global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.UserOutline>, global::Belsavio.DataModels.MasterRepository>( this.BlacklistUsers, repository );
        }
        /// <summary>
        /// In a struct iterator, this is copied when the getter is called. An enumeration already
        /// obtained therefore does not see later changes to BlacklistUsers, and the null check runs
        /// only when enumeration starts. It yields one item named "BlacklistUsers", or nothing.
        /// </summary>
        global::System.Collections.Generic.IEnumerable<global::GeneratedCommon.Repository.SyncDifferenceItem> global::GeneratedCommon.Repository.ISyncDifferenceResponse.Items
        {
            get
            {
                if ( this.BlacklistUsers != null ) yield return new global::GeneratedCommon.Repository.SyncDifferenceItem( "BlacklistUsers", this.BlacklistUsers );
            }
        }
    }
}
