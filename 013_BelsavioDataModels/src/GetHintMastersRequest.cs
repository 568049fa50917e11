/*
 * Request for hint masters with a single GetMastersOption, registered as option at position 0 with
 * an empty default struct as its factory. Only index 0 is mapped: for other indices Get gives null
 * and Set does nothing. No numeric fields exist, so GetNumber returns default(Number) and
 * SetNumber is empty.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public struct GetHintMastersRequest : IRecordAccessor, IRecordNumberAccessor
    {
        public GetMastersOption Option { get; set; }

        public GetHintMastersRequest(GetMastersOption option)
        {
            Option = option;
        }

        static GetHintMastersRequest()
        {
            TypeRepository.Register(typeof(GetHintMastersRequest), new ComplexTypeInfo(typeof(GetHintMastersRequest), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(GetMastersOption), "option", 0, false)
            }, -175009680, () => default(GetHintMastersRequest), null));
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

        /// <summary>
        /// Being a struct, a Set through the interface changes only the boxed instance it is called
        /// on.
        /// </summary>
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
