/*
 * Wraps a GetMastersOption as an equipment recipe masters request, registered with TypeRepository
 * as field "option" at index 0. Get and Set read and write that one field by index, and the Number
 * accessors are empty because nothing here is numeric. The field table and the index checks must
 * agree, so adding a field means updating both.
 */
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels {
    public struct GetEquipmentRecipeMastersRequest : IRecordAccessor, IRecordNumberAccessor {
        public GetMastersOption Option { get; set; }

        public GetEquipmentRecipeMastersRequest(GetMastersOption option) {
            Option = option;
        }

        static GetEquipmentRecipeMastersRequest() {
            TypeRepository.Register(typeof(GetEquipmentRecipeMastersRequest), new ComplexTypeInfo(
                typeof(GetEquipmentRecipeMastersRequest),
                new[] {
                    new RecordFieldInfo(typeof(GetMastersOption), "option", 0, false)
                },
                1389631027,
                () => default(GetEquipmentRecipeMastersRequest),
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
