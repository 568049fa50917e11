/*
 * Defines the request and response records for removing a bookmark. Each registers its field
 * layout and default factory with the reflection type repository when its static constructor runs.
 * The request holds one integer id, read and written at index 0 as object or Number. The response
 * holds a single sync difference of bookmarks and reports it through
 * ISyncDifferenceResponse.Items. The response implements no IDependent interface, so no repository
 * is passed into it.
 */
using System.Collections.Generic;
using GeneratedCommon.Repository;

namespace Belsavio.DataModels
{
    public struct RemoveBookmarkRequest: global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor
    {
        public global::System.Int32 Id { get; set; }
        public RemoveBookmarkRequest( global::System.Int32 id )
        {
            this.Id = id;
        }
        static RemoveBookmarkRequest()
        {
            // Registration happens only once the declared constructor is called or a static member
            // is touched. default(RemoveBookmarkRequest) or a parameterless new alone does not run
            // it.
            global::GeneratedCommon.Reflection.TypeRepository.Register( typeof( global::Belsavio.DataModels.RemoveBookmarkRequest ), new global::GeneratedCommon.Reflection.ComplexTypeInfo( typeof( global::Belsavio.DataModels.RemoveBookmarkRequest ), new global::GeneratedCommon.Reflection.RecordFieldInfo[] { new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::System.Int32), "id", 0, true) } , -1923552908 , () => new global::Belsavio.DataModels.RemoveBookmarkRequest(), null ) );
        }
        object global::GeneratedCommon.Reflection.IRecordAccessor.Get( int index )
        {
            switch( index )
            {
                case 0: return this.Id;
            }
            return null;
        }
        /// <summary>
        /// Example: with Id = 42, GetNumber(0) converts 42 to a Number, while GetNumber(1) falls
        /// through and returns default(Number).
        /// </summary>
        global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber( int index )
        {
            switch( index )
            {
                case 0: return ( global::GeneratedCommon.Serialization.Number )this.Id;
            }
            return default( global::GeneratedCommon.Serialization.Number );
        }
        void global::GeneratedCommon.Reflection.IRecordAccessor.Set( int index, object value )
        {
            switch( index )
            {
                case 0: this.Id = ( global::System.Int32 )value; break;
            }
        }
        void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber( int index, global::GeneratedCommon.Serialization.Number value )
        {
            switch( index )
            {
                case 0: this.Id = ( global::System.Int32 )value; break;
            }
        }
    }
    public struct RemoveBookmarkResponse: global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor, global::GeneratedCommon.Repository.ISyncDifferenceResponse
    {
        public global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.Bookmark> Bookmarks { get; set; }
        public RemoveBookmarkResponse( global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.Bookmark> bookmarks )
        {
            this.Bookmarks = bookmarks;
        }
        static RemoveBookmarkResponse()
        {
            // The field is a single SyncDifference<Bookmark>, not an array, registered at index 0
            // under "bookmarks".
            global::GeneratedCommon.Reflection.TypeRepository.Register( typeof( global::Belsavio.DataModels.RemoveBookmarkResponse ), new global::GeneratedCommon.Reflection.ComplexTypeInfo( typeof( global::Belsavio.DataModels.RemoveBookmarkResponse ), new global::GeneratedCommon.Reflection.RecordFieldInfo[] { new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.Bookmark>), "bookmarks", 0, false) } , -2045635061 , () => new global::Belsavio.DataModels.RemoveBookmarkResponse(), null ) );
        }
        object global::GeneratedCommon.Reflection.IRecordAccessor.Get( int index )
        {
            switch( index )
            {
                case 0: return this.Bookmarks;
            }
            return null;
        }
        /// <summary>
        /// There are no numeric fields, so every index returns default(Number) and SetNumber below
        /// does nothing.
        /// </summary>
        global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber( int index )
        {
            switch( index )
            {
            }
            return default( global::GeneratedCommon.Serialization.Number );
        }
        /// <summary>
        /// Unknown indices are ignored. A value of any other type makes the cast throw
        /// InvalidCastException.
        /// </summary>
        void global::GeneratedCommon.Reflection.IRecordAccessor.Set( int index, object value )
        {
            switch( index )
            {
                case 0: this.Bookmarks = ( global::Belsavio.DataModels.SyncDifference<global::Belsavio.DataModels.Bookmark> )value; break;
            }
        }
        void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber( int index, global::GeneratedCommon.Serialization.Number value )
        {
            switch( index )
            {
            }
        }
        /// <summary>
        /// Yields one item named "Bookmarks" when the field is set, and nothing otherwise. The
        /// check runs lazily on enumeration, against the copy of the struct taken when the getter
        /// was called.
        /// </summary>
        IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
        {
            get
            {
                if ( this.Bookmarks != null ) yield return new SyncDifferenceItem( "Bookmarks", this.Bookmarks );
            }
        }
    }
}
