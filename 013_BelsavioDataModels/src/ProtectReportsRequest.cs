/*
 * Request record naming a list of report ids and a flag saying whether to protect them. It is
 * registered with TypeRepository so the serializer can fill it by index, and the bool is also
 * reachable through the numeric accessor.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels {
    public struct ProtectReportsRequest: IRecordAccessor, IRecordNumberAccessor {
        public ReportId[] Ids { get; set; }
        
        public bool IsProtect { get; set; }
        
        public ProtectReportsRequest(
            ReportId[] ids, 
            bool isProtect) {
            this.Ids = ids;
            this.IsProtect = isProtect;
        }
        
        /// <summary>
        /// Only is_protect carries the true flag, and it is the only index that GetNumber and
        /// SetNumber handle. The default factory leaves Ids null and IsProtect false.
        /// </summary>
        static ProtectReportsRequest() {
            TypeRepository.Register(
                typeof(ProtectReportsRequest),
                new ComplexTypeInfo(
                    typeof(ProtectReportsRequest),
                    new RecordFieldInfo[] {
                        new RecordFieldInfo(typeof(ReportId[]), "ids", 0, false),
                        new RecordFieldInfo(typeof(bool), "is_protect", 1, true),
                    },
                    -1927815035,
                    () => default(ProtectReportsRequest)));
        }
        
        object? IRecordAccessor.Get(int index) {
            switch (index) {
                case 0:
                    return this.Ids;
                case 1:
                    return this.IsProtect;
                default:
                    return null;
            }
        }
        
        Number IRecordNumberAccessor.GetNumber(int index) {
            switch (index) {
                case 1:
                    return (Number)this.IsProtect;
                default:
                    return new Number();
            }
        }
        
        /// <summary>
        /// Unboxing a null value at index 1 throws NullReferenceException, while index 0 accepts
        /// null; other indices are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object? value) {
            switch (index) {
                case 0:
                    this.Ids = (ReportId[])value!;
                    break;
                case 1:
                    this.IsProtect = (bool)value!;
                    break;
            }
        }
        
        /// <summary>
        /// Only index 1 is numeric; the Number is converted back to bool there, and any other index
        /// is ignored.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value) {
            int a = index;
            switch (a) {
                case 1:
                    this.IsProtect = (bool)value;
                    break;
            }
        }
    }
}
