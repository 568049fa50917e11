/*
 * Requests the effective title holders for an optional world id. The id is stored as a nullable
 * int under field "world_id" at index 0, the only field here registered with its last flag true.
 * It can be reached as a boxed object through Get and Set and as a Number through GetNumber and
 * SetNumber, so both paths must keep pointing at index 0.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels {
    public struct GetEffectiveTitleHoldersRequest : IRecordAccessor, IRecordNumberAccessor {
        public int? WorldId { get; set; }

        public GetEffectiveTitleHoldersRequest(int? worldId) {
            WorldId = worldId;
        }

        static GetEffectiveTitleHoldersRequest() {
            TypeRepository.Register(typeof(GetEffectiveTitleHoldersRequest), new ComplexTypeInfo(
                typeof(GetEffectiveTitleHoldersRequest),
                new[] {
                    new RecordFieldInfo(typeof(int?), "world_id", 0, true)
                },
                -1283348202,
                () => default(GetEffectiveTitleHoldersRequest),
                null));
        }

        object IRecordAccessor.Get(int index) {
            if (index == 0) return WorldId;
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index) {
            if (index == 0) return (Number)WorldId;
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value) {
            if (index != 0) return;
            // Unboxing null into int? gives null, so an absent world id stays without a value
            // instead of becoming 0.
            WorldId = (int?)value;
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value) {
            if (index != 0) return;
            WorldId = (int?)value;
        }
    }
}
