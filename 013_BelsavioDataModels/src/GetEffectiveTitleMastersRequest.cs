/*
 * Wraps the GetMastersOption for an effective title masters request, registered as field "option"
 * at index 0. Get and Set read and write that field by index and ignore any other index. The
 * Number accessors are empty because the option is not numeric. A Set made through the interface
 * changes only the boxed copy, not the caller's struct variable.
 */
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels {
    public struct GetEffectiveTitleMastersRequest : IRecordAccessor, IRecordNumberAccessor {
        public GetMastersOption Option { get; set; }

        public GetEffectiveTitleMastersRequest(GetMastersOption option) {
            Option = option;
        }

        static GetEffectiveTitleMastersRequest() {
            TypeRepository.Register(typeof(GetEffectiveTitleMastersRequest), new ComplexTypeInfo(
                typeof(GetEffectiveTitleMastersRequest),
                new[] {
                    new RecordFieldInfo(typeof(GetMastersOption), "option", 0, false)
                },
                -1689725416,
                () => default(GetEffectiveTitleMastersRequest),
                null));
        }

        object IRecordAccessor.Get(int index) {
            if (index == 0) return Option;
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index) {
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value) {
            if (index != 0) return;
            Option = (GetMastersOption)value;
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value) {
        }
    }
}
