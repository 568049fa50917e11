/*
 * Wraps one GetMastersOption as a request record registered with TypeRepository under "option" at
 * index 0. New supplies the empty instance that the accessor methods then read or fill by index.
 */
namespace Belsavio.DataModels
{
    using GeneratedCommon;
    using GeneratedCommon.Reflection;


    public class GetTerrainMastersRequest : IRecordAccessor
    {
        public GetMastersOption Option
        {
            get;
            set;
        }


        public GetTerrainMastersRequest() { }

        public GetTerrainMastersRequest(GetMastersOption option)
        {
            // Null leaves Option null; otherwise the request keeps its own DeepClone copy.
            if (option != null) Option = option.DeepClone();
        }

        public GetTerrainMastersRequest(GetTerrainMastersRequest x) : this(x.Option) { }

        static GetTerrainMastersRequest()
        {
            TypeRepository.Register(typeof(GetTerrainMastersRequest), new ComplexTypeInfo(typeof(GetTerrainMastersRequest), new RecordFieldInfo[] { new RecordFieldInfo(typeof(GetMastersOption), "option", 0) }, 691776294, New, null));
        }

        private static GetTerrainMastersRequest New()
        {
            return new GetTerrainMastersRequest();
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
                // Stores the value without cloning, and a value of any other type throws
                // InvalidCastException.
                case 0: Option = (GetMastersOption)value; break;
            }
        }
    }
}
