/*
 * Defines a request record that holds one integer Id. It registers its layout with the reflection
 * type repository, so generic code can create a default instance and read or write the field at
 * index 0, either boxed as object or converted through Number.
 */
namespace Belsavio.DataModels
{
    public struct RemoveAllianceBoardItemRequest: global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor
    {
        public global::System.Int32 Id { get; set; }
        public RemoveAllianceBoardItemRequest( global::System.Int32 id )
        {
            this.Id = id;
        }
        /// <summary>
        /// Runs on the first call to the declared constructor or the first access to a static
        /// member. A default or parameterless-new instance does not trigger it, so registration
        /// depends on one of those happening.
        /// </summary>
        static RemoveAllianceBoardItemRequest()
        {
            global::GeneratedCommon.Reflection.TypeRepository.Register( typeof( global::Belsavio.DataModels.RemoveAllianceBoardItemRequest ), new global::GeneratedCommon.Reflection.ComplexTypeInfo( typeof( global::Belsavio.DataModels.RemoveAllianceBoardItemRequest ), new global::GeneratedCommon.Reflection.RecordFieldInfo[] { new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::System.Int32), "id", 0, true) } , -1408081484 , () => new global::Belsavio.DataModels.RemoveAllianceBoardItemRequest(), null ) );
        }
        object global::GeneratedCommon.Reflection.IRecordAccessor.Get( int index )
        {
            switch( index )
            {
                case 0: return this.Id;
            }
            return null;
        }
        global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber( int index )
        {
            switch( index )
            {
                case 0: return ( global::GeneratedCommon.Serialization.Number )this.Id;
            }
            return default( global::GeneratedCommon.Serialization.Number );
        }
        /// <summary>
        /// Any index other than 0 is ignored. The unboxing cast throws unless value is a boxed
        /// Int32.
        /// </summary>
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
}
