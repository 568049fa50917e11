/*
 * Wraps the GetMastersOption for an equipment masters request, registered as field "option" at
 * index 0. Get and Set reach only that index, returning null or doing nothing for any other. The
 * Number accessors are empty because the record has no numeric field. The registered factory
 * returns default, so a record it builds holds the option's default value.
 */
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels {
    public struct GetEquipmentMastersRequest : IRecordAccessor, IRecordNumberAccessor {
        public GetMastersOption Option { get; set; }

        public GetEquipmentMastersRequest(GetMastersOption option) {
            Option = option;
        }

        static GetEquipmentMastersRequest() {
            TypeRepository.Register(typeof(GetEquipmentMastersRequest), new ComplexTypeInfo(
                typeof(GetEquipmentMastersRequest),
                new[] {
                    new RecordFieldInfo(typeof(GetMastersOption), "option", 0, false)
                },
                405710815,
                () => default(GetEquipmentMastersRequest),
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
