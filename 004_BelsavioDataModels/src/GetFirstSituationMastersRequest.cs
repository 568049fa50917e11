/*
 * Request record for one optional GetMastersOption stored at index 0. Its TypeRepository
 * registration lets it be built through the private New factory and accessed by index.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class GetFirstSituationMastersRequest : IRecordAccessor
    {
        public GetMastersOption Option { get; set; }
        public GetFirstSituationMastersRequest() {}
        public GetFirstSituationMastersRequest(GetMastersOption option)
            {
            // Only a non-null option is kept, as its DeepClone result; null leaves Option unset.
            if (option != null) Option = option.DeepClone();
        }
        public GetFirstSituationMastersRequest(GetFirstSituationMastersRequest x)
            : this(x.Option)
            {
        }
        static GetFirstSituationMastersRequest()
        {
            TypeRepository.Register(typeof(GetFirstSituationMastersRequest), new ComplexTypeInfo(typeof(GetFirstSituationMastersRequest), new RecordFieldInfo[] { new RecordFieldInfo(typeof(GetMastersOption), "option", 0) }, -1150162864, New, null));
        }
        private static GetFirstSituationMastersRequest New() {
            // Passed to the registration as the factory. It yields an instance whose Option stays
            // null until Set fills it.
            return new GetFirstSituationMastersRequest();
        }
        object IRecordAccessor.Get( int index )
        {
            switch ( index )
            {
                case 0 : return Option;
            }
            return null;
        }
        void IRecordAccessor.Set( int index, object value )
        {
            switch ( index )
            {
                // Set keeps the object itself rather than a DeepClone result.
                case 0 : Option = (GetMastersOption)value; break;
            }
        }
    }
}
