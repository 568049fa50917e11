/*
 * Wraps a GetMastersOption as an enhancer masters request, registered as field "option" at index
 * 0. Get returns the option boxed for index 0 and null for any other index. Set writes only at
 * index 0, and the Number accessors are empty because there is no numeric field.
 */
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels {
    public struct GetEnhancerMastersRequest : IRecordAccessor, IRecordNumberAccessor {
        public GetMastersOption Option { get; set; }

        public GetEnhancerMastersRequest(GetMastersOption option) {
            Option = option;
        }

        static GetEnhancerMastersRequest() {
            TypeRepository.Register(typeof(GetEnhancerMastersRequest), new ComplexTypeInfo(
                typeof(GetEnhancerMastersRequest),
                new[] {
                    new RecordFieldInfo(typeof(GetMastersOption), "option", 0, false)
                },
                148773901,
                () => default(GetEnhancerMastersRequest),
                null));
        }

        object IRecordAccessor.Get(int index) {
            if (index == 0) return Option;
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index) {
            return default(Number);
        }

        /// <summary>
        /// A value of another type makes the cast throw InvalidCastException.
        /// </summary>
        void IRecordAccessor.Set(int index, object value) {
            if (index != 0) return;
            Option = (GetMastersOption)value;
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value) {
        }
    }
}
