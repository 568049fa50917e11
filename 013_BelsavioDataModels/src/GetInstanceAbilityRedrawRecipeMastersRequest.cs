/*
 * Request for instance ability redraw recipe masters, holding a single GetMastersOption under the
 * wire name option at position 0. Get returns it for index 0 and null otherwise, and Set writes it
 * only for index 0. The type has no numeric fields, so the number accessor pair returns
 * default(Number) and drops writes.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public struct GetInstanceAbilityRedrawRecipeMastersRequest : IRecordAccessor, IRecordNumberAccessor
    {
        public GetMastersOption Option { get; set; }

        public GetInstanceAbilityRedrawRecipeMastersRequest(GetMastersOption option)
        {
            Option = option;
        }

        static GetInstanceAbilityRedrawRecipeMastersRequest()
        {
            // Position 0 here must stay equal to the index that Get and Set check.
            TypeRepository.Register(typeof(GetInstanceAbilityRedrawRecipeMastersRequest), new ComplexTypeInfo(typeof(GetInstanceAbilityRedrawRecipeMastersRequest), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(GetMastersOption), "option", 0, false)
            }, -314691607, () => default(GetInstanceAbilityRedrawRecipeMastersRequest), null));
        }

        object IRecordAccessor.Get(int index)
        {
            if (index == 0)
            {
                return Option;
            }
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            if (index != 0)
            {
                return;
            }
            Option = (GetMastersOption)value;
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
        }
    }
}
