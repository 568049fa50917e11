/*
 * Request for the additional redraw recipe masters of instance abilities, carrying one
 * GetMastersOption as field option at position 0. A static constructor runs at most once per type,
 * so the TypeRepository registration happens once however many requests are built. Get and Set map
 * only index 0, and the number accessors return default and ignore writes.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public struct GetInstanceAbilityAdditionalRedrawRecipeMastersRequest : IRecordAccessor, IRecordNumberAccessor
    {
        public GetMastersOption Option { get; set; }

        public GetInstanceAbilityAdditionalRedrawRecipeMastersRequest(GetMastersOption option)
        {
            Option = option;
        }

        static GetInstanceAbilityAdditionalRedrawRecipeMastersRequest()
        {
            // The final flag is false, matching that GetNumber returns no value for this field.
            TypeRepository.Register(typeof(GetInstanceAbilityAdditionalRedrawRecipeMastersRequest), new ComplexTypeInfo(typeof(GetInstanceAbilityAdditionalRedrawRecipeMastersRequest), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(GetMastersOption), "option", 0, false)
            }, -1153206658, () => default(GetInstanceAbilityAdditionalRedrawRecipeMastersRequest), null));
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
