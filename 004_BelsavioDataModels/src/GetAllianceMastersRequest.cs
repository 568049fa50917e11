/*
 * Carries a single GetMastersOption as a request record whose one field, "option" at index 0, is
 * reachable both as a property and by index through IRecordAccessor Get and Set. The static
 * constructor registers that field list and the New factory with TypeRepository, so the record can
 * be created empty and then filled by index.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using MessagePack;
namespace Belsavio.DataModels
{
    public class GetAllianceMastersRequest : IRecordAccessor
    {
        public GetMastersOption Option { get; set; }
        public GetAllianceMastersRequest(){}
        public GetAllianceMastersRequest(GetMastersOption option)
        {
            // A null option leaves Option null; otherwise the request keeps a DeepClone result
            // rather than the caller's object, and the clone constructor copies through this same
            // path.
            if (option != null) Option = option.DeepClone();
        }
        // clone constructor
        public GetAllianceMastersRequest(GetAllianceMastersRequest x) : this(x.Option){}
        static GetAllianceMastersRequest()
        {
            TypeRepository.Register(typeof(GetAllianceMastersRequest), new ComplexTypeInfo(
                typeof(GetAllianceMastersRequest),
                new []{
                    new RecordFieldInfo(typeof (global::Belsavio.DataModels.GetMastersOption), "option", 0), 
                },
                queryKey: -1873563846,
                factory: New 
            ));
        }
        static GetAllianceMastersRequest New()
        {
            return new GetAllianceMastersRequest();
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
                case 0:
                    Option = (global::Belsavio.DataModels.GetMastersOption) value;
                    break;
            }
        }}
}
