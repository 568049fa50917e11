/*
 * Wraps one GetMastersOption as a request record registered with TypeRepository under the field
 * name "option" at index 0. The record machinery can build an empty instance through New and then
 * fill it by index.
 */
namespace Belsavio.DataModels
{
    using GeneratedCommon;
    using GeneratedCommon.Reflection;


    public class GetSmallMastersRequest : IRecordAccessor
    {
        public GetMastersOption Option
        {
            get;
            set;
        }


        public GetSmallMastersRequest() { }

        public GetSmallMastersRequest(GetMastersOption option)
        {
            // A null option leaves Option null; otherwise the request holds its own DeepClone
            // copy.
            if (option != null) Option = option.DeepClone();
        }

        public GetSmallMastersRequest(GetSmallMastersRequest x) : this(x.Option) { }

        static GetSmallMastersRequest()
        {
            TypeRepository.Register(typeof(GetSmallMastersRequest), new ComplexTypeInfo(typeof(GetSmallMastersRequest), new RecordFieldInfo[] { new RecordFieldInfo(typeof(GetMastersOption), "option", 0) }, 1135711782, New, null));
        }

        private static GetSmallMastersRequest New()
        {
            return new GetSmallMastersRequest();
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Option;
            }
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // Unlike the constructor, this stores the value itself with no clone, and a value
                // of another type throws InvalidCastException.
                case 0: Option = (GetMastersOption)value; break;
            }
        }
    }
}
