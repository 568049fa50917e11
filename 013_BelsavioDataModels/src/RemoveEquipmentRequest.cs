/*
 * Defines a request record that holds one integer equipment id. It is registered with the
 * reflection type repository in its static constructor, so generic code can create a default
 * instance and read or write the field at index 0, as a boxed object or as a Number.
 */
namespace Belsavio.DataModels
{
    public struct RemoveEquipmentRequest: global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor
    {
        public global::System.Int32 EquipmentId { get; set; }
        public RemoveEquipmentRequest( global::System.Int32 equipmentId )
        {
            this.EquipmentId = equipmentId;
        }
        static RemoveEquipmentRequest()
        {
            global::GeneratedCommon.Reflection.TypeRepository.Register( typeof( global::Belsavio.DataModels.RemoveEquipmentRequest ), new global::GeneratedCommon.Reflection.ComplexTypeInfo( typeof( global::Belsavio.DataModels.RemoveEquipmentRequest ), new global::GeneratedCommon.Reflection.RecordFieldInfo[] { new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::System.Int32), "equipment_id", 0, true) } , -1525100806 , () => new global::Belsavio.DataModels.RemoveEquipmentRequest(), null ) );
        }
        /// <summary>
        /// Any index other than 0 returns null rather than throwing, so callers must pass the
        /// registered index.
        /// </summary>
        object global::GeneratedCommon.Reflection.IRecordAccessor.Get( int index )
        {
            switch( index )
            {
                case 0: return this.EquipmentId;
            }
            return null;
        }
        global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber( int index )
        {
            switch( index )
            {
                case 0: return ( global::GeneratedCommon.Serialization.Number )this.EquipmentId;
            }
            return default( global::GeneratedCommon.Serialization.Number );
        }
        /// <summary>
        /// Through these explicit interface members the struct is accessed boxed, so writes change
        /// the boxed copy, not a variable the caller holds unboxed. The cast requires a boxed
        /// Int32.
        /// </summary>
        void global::GeneratedCommon.Reflection.IRecordAccessor.Set( int index, object value )
        {
            switch( index )
            {
                case 0: this.EquipmentId = ( global::System.Int32 )value; break;
            }
        }
        void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber( int index, global::GeneratedCommon.Serialization.Number value )
        {
            switch( index )
            {
                case 0: this.EquipmentId = ( global::System.Int32 )value; break;
            }
        }
    }
}
