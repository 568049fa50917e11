/*
 * Holds a mask's position offset and whether it hooks events, and registers with TypeRepository as
 * a standalone complex type with a parameterless factory. Fields are read and written by index
 * through the object accessor, 0 for Offset and 1 for HookEvent. Only HookEvent, the field flagged
 * true in its registration, also goes through the number accessor.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using Belsavio.DataModels;
namespace Belsavio.DataModels {
    public class DramaMask : IRecordAccessor, IRecordNumberAccessor {
        public Position Offset { get; set; }
        public System.Boolean HookEvent { get; set; }
        public DramaMask() {
        }
        public DramaMask(Position offset, System.Boolean hookEvent) {
            Offset = offset;
            HookEvent = hookEvent;
        }
        static DramaMask() {
            TypeRepository.Register(typeof(DramaMask), new ComplexTypeInfo(typeof(DramaMask), new RecordFieldInfo[] { new RecordFieldInfo(typeof(Position), "offset", 0, false), new RecordFieldInfo(typeof(System.Boolean), "hook_event", 1, true) }, 803764908, () => new DramaMask()));
        }
#region IRecordAccessor
        object IRecordAccessor.Get(int index) {
            switch (index) {
            case 0: return Offset;
            case 1: return HookEvent;
            }
            return null;
        }
        Number IRecordNumberAccessor.GetNumber(int index) {
            switch (index) {
            // The Boolean is returned as a Number here, and SetNumber assigns it straight back
            // from one; index 0 has no numeric form and yields default.
            case 1: return HookEvent;
            }
            return default(Number);
        }
        void IRecordAccessor.Set(int index, object value) {
            switch (index) {
            case 0: Offset = (Position)value; break;
            case 1: HookEvent = (System.Boolean)value; break;
            }
        }
        void IRecordNumberAccessor.SetNumber(int index, Number value) {
            switch (index) {
            case 1: HookEvent = value; break;
            }
        }
#endregion
    }
}
