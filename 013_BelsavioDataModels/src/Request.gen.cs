/*
 * Holds a request to perform alliance administration as an array of AllianceAdministration
 * actions, whose concrete subtypes are registered by their own classes. The struct registers
 * itself with TypeRepository as a complex type and exposes the array at index 0 through
 * IRecordAccessor only.
 */
namespace Belsavio.DataModels {
    using GeneratedCommon.Reflection;

    /// <summary>
    /// Be administer to belong alliance.
    /// </summary>
    public struct AdministerAllianceRequest : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor {

        public AllianceAdministration[] Authority { get; set; }

        public AdministerAllianceRequest(AllianceAdministration[] authority) {
            this.Authority = authority;
        }

        static AdministerAllianceRequest() {
            // The factory returns default(AdministerAllianceRequest), so a freshly created request
            // has a null Authority until Set fills index 0.
            TypeRepository.Register(typeof(AdministerAllianceRequest), new ComplexTypeInfo(typeof(AdministerAllianceRequest), new RecordFieldInfo[]{new RecordFieldInfo(typeof(AllianceAdministration[]), "authority", 0, false)}, 1279361902, () => default(AdministerAllianceRequest), null));
        }

        object IRecordAccessor.Get(int index){
            switch (index) {
            case 0:
                return this.Authority;
            default:
                return null;
            }
        }

        GeneratedCommon.Serialization.Number IRecordNumberAccessor.GetNumber(int index){
            switch (index) {
            default:
                return default(GeneratedCommon.Serialization.Number);
            }
        }

        /// <summary>
        /// Because this is a struct, a call through the IRecordAccessor interface acts on a boxed
        /// copy, and the new array is visible only to code that reads it from that same boxed
        /// object.
        /// </summary>
        void IRecordAccessor.Set(int index, object value){
            switch (index) {
            case 0:
                // A null value is stored as a null array, and a non-null array is kept by
                // reference, not copied.
                this.Authority = (AllianceAdministration[])value;
                break;
            default:
                break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value){
            switch (index) {
            default:
                break;
            }
        }
    }
}
