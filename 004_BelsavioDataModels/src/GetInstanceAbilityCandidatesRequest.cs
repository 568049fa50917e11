/*
 * Request payload carrying a single int, EquipmentMasterId. It is registered with TypeRepository
 * as "equipment_master_id" at field index 0, so the record framework can create it through New and
 * access the value by position.
 */
using GeneratedCommon.Reflection;
namespace Belsavio.DataModels
{
    public class GetInstanceAbilityCandidatesRequest : IRecordAccessor
    {
        #region Fields
        public int EquipmentMasterId {get;set;}
        #endregion
        #region Constructors
        /// <summary>
        /// Leaves EquipmentMasterId at 0.
        /// </summary>
        public GetInstanceAbilityCandidatesRequest() {}
        public GetInstanceAbilityCandidatesRequest(int equipmentMasterId) {
            EquipmentMasterId=equipmentMasterId;
        }
        public GetInstanceAbilityCandidatesRequest(GetInstanceAbilityCandidatesRequest x) : this(x.EquipmentMasterId) {}
        static GetInstanceAbilityCandidatesRequest() {
            TypeRepository.Register(typeof(GetInstanceAbilityCandidatesRequest),new ComplexTypeInfo(typeof(GetInstanceAbilityCandidatesRequest),
                new RecordFieldInfo[]{
                    new RecordFieldInfo(typeof(int),"equipment_master_id",0),
                    },273408699,New,null));
        }
        private static GetInstanceAbilityCandidatesRequest New() { return new GetInstanceAbilityCandidatesRequest(); }
        #endregion
        #region IRecordAccessor
        object IRecordAccessor.Get(int index) {
            switch(index) {
            default: return null;
            // The int is boxed on return, so each call gives a new object.
            case 0: return EquipmentMasterId;}
        }
        void IRecordAccessor.Set(int index, object value) {
            switch(index) {
            default: return;
            // Unboxing requires exactly a boxed int. Null throws NullReferenceException, and a
            // boxed long or short throws InvalidCastException.
            case 0: EquipmentMasterId=(int)value; break;
            }
        }
        #endregion
    }
}
