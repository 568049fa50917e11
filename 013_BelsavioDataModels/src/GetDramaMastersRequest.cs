/*
 * Wraps a single GetMastersOption as a drama masters request, registered with TypeRepository as
 * field "option" at index 0. Get and Set reach that one field by index. The Number accessors have
 * no numeric field to serve, so GetNumber returns default and SetNumber ignores its input.
 */
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels {
    public struct GetDramaMastersRequest : IRecordAccessor, IRecordNumberAccessor {
        public GetMastersOption Option { get; set; }

        public GetDramaMastersRequest(GetMastersOption option) {
            Option = option;
        }

        static GetDramaMastersRequest() {
            TypeRepository.Register(typeof(GetDramaMastersRequest), new ComplexTypeInfo(
                typeof(GetDramaMastersRequest),
                new[] {
                    new RecordFieldInfo(typeof(GetMastersOption), "option", 0, false)
                },
                2049482178,
                () => default(GetDramaMastersRequest),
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
        /// Indexes other than 0 are ignored without an error.
        /// </summary>
        void IRecordAccessor.Set(int index, object value) {
            if (index != 0) return;
            Option = (GetMastersOption)value;
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value) {
        }
    }
}
