/*
 * Carries one string, Id, as field 0 under the key id, and gives the generic record layer
 * index-based access to it. It has no repository links and no numeric fields, so both number
 * accessors are empty.
 */
namespace Belsavio.DataModels {
#line 1 "Belsavio.DataModels/SynchronizeStatusRequest.belsavio"
    public struct SynchronizeStatusRequest : global::GeneratedCommon.Reflection.IRecordAccessor, global::GeneratedCommon.Reflection.IRecordNumberAccessor {
#line 1 "Belsavio.DataModels/SynchronizeStatusRequest.belsavio"
        public string Id { get; set; }
#line 1 "Belsavio.DataModels/SynchronizeStatusRequest.belsavio"
        /// <summary>
        /// Stores id without checking it, null included.
        /// </summary>
        public SynchronizeStatusRequest(string id)
#line default
        {
#line 10 "Belsavio.DataModels/SynchronizeStatusRequest.belsavio"
            this.Id = id;
#line default
        }
#line default
#line default
        static SynchronizeStatusRequest() {
            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(SynchronizeStatusRequest), new global::GeneratedCommon.Reflection.ComplexTypeInfo(typeof(SynchronizeStatusRequest), new global::GeneratedCommon.Reflection.RecordFieldInfo[] {
#line 1 "Belsavio.DataModels/SynchronizeStatusRequest.belsavio"
                        new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "id", 0, false)
#line 13 "Belsavio.DataModels/SynchronizeStatusRequest.belsavio"
                    }, 909152447, () => new SynchronizeStatusRequest(), null));
#line default
        }
        /// <summary>
        /// Index 0 returns Id; any other index returns null, as an unset Id does.
        /// </summary>
        object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index) {
            switch (index) {
            case 0:
                return this.Id;
            default:
                return null;
            }
        }
        /// <summary>
        /// Every index gets default(Number).
        /// </summary>
        global::GeneratedCommon.Serialization.Number global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index) {
            switch (index) {
            default:
                return default(global::GeneratedCommon.Serialization.Number);
            }
        }
        /// <summary>
        /// Only index 0 is written: a null value clears Id and a non-string throws
        /// InvalidCastException. Other indexes are ignored.
        /// </summary>
        void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value) {
            switch (index) {
            case 0:
                this.Id = (string)value;
                break;
            }
        }
        /// <summary>
        /// There are no numeric fields, so every call is ignored.
        /// </summary>
        void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index, global::GeneratedCommon.Serialization.Number value) {
            switch (index) {
            }
        }
    }
}
