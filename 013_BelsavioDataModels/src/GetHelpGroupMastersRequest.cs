/*
 * Wraps a single GetMastersOption for the help-group masters request and registers it as field
 * option at position 0. Get and Set handle only index 0: Get returns null and Set returns early
 * for every other index, and the number accessor methods do nothing because the option is not
 * registered as numeric.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public struct GetHelpGroupMastersRequest : IRecordAccessor, IRecordNumberAccessor
    {
        public GetMastersOption Option { get; set; }

        public GetHelpGroupMastersRequest(GetMastersOption option)
        {
            Option = option;
        }

        static GetHelpGroupMastersRequest()
        {
            TypeRepository.Register(typeof(GetHelpGroupMastersRequest), new ComplexTypeInfo(typeof(GetHelpGroupMastersRequest), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(GetMastersOption), "option", 0, false)
            }, -2011096177, () => default(GetHelpGroupMastersRequest), null));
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
            // The early return leaves Option unchanged for any index other than 0.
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
