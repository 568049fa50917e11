/*
 * Request for help masters holding one GetMastersOption, registered under the wire name option at
 * position 0. The explicit accessors map only index 0 to Option, so other indices read as null and
 * writes to them are dropped, while the numeric accessors return default and ignore input.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public struct GetHelpMastersRequest : IRecordAccessor, IRecordNumberAccessor
    {
        public GetMastersOption Option { get; set; }

        public GetHelpMastersRequest(GetMastersOption option)
        {
            Option = option;
        }

        static GetHelpMastersRequest()
        {
            TypeRepository.Register(typeof(GetHelpMastersRequest), new ComplexTypeInfo(typeof(GetHelpMastersRequest), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(GetMastersOption), "option", 0, false)
            }, 932760898, () => default(GetHelpMastersRequest), null));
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
            // The cast throws InvalidCastException if value is a non-null object of some other
            // type.
            Option = (GetMastersOption)value;
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
        }
    }
}
