/*
 * Request record holding one optional GetMastersOption. Its TypeRepository registration lets it be
 * built by the private New factory and read or written at field index 0.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class GetFieldBossMastersRequest : IRecordAccessor
    {
        public GetMastersOption Option { get; set; }
        public GetFieldBossMastersRequest() {}
        /// <summary>
        /// Only a non-null option is stored, as its DeepClone result; null leaves Option unset.
        /// </summary>
        public GetFieldBossMastersRequest(GetMastersOption option)
            {
            if (option != null) Option = option.DeepClone();
        }
        public GetFieldBossMastersRequest(GetFieldBossMastersRequest x)
            : this(x.Option)
            {
        }
        static GetFieldBossMastersRequest()
        {
            TypeRepository.Register(typeof(GetFieldBossMastersRequest), new ComplexTypeInfo(typeof(GetFieldBossMastersRequest), new RecordFieldInfo[] { new RecordFieldInfo(typeof(GetMastersOption), "option", 0) }, 622951919, New, null));
        }
        private static GetFieldBossMastersRequest New() {
            return new GetFieldBossMastersRequest();
        }
        object IRecordAccessor.Get( int index )
        {
            switch ( index )
            {
                case 0 : return Option;
            }
            // Indices other than 0 return null.
            return null;
        }
        void IRecordAccessor.Set( int index, object value )
        {
            switch ( index )
            {
                // Set stores the passed object itself, unlike the constructor, which stores a
                // DeepClone result.
                case 0 : Option = (GetMastersOption)value; break;
            }
        }
    }
}
