/*
 * Request record holding a single optional GetMastersOption at index 0. Its TypeRepository
 * registration lets generic code create it through New and read or write the option by index.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class GetFieldResourceMastersRequest : IRecordAccessor
    {
        public GetMastersOption Option { get; set; }
        public GetFieldResourceMastersRequest() {}
        /// <summary>
        /// Stores the option's DeepClone result, and a null option leaves Option null.
        /// </summary>
        public GetFieldResourceMastersRequest(GetMastersOption option)
            {
            if (option != null) Option = option.DeepClone();
        }
        /// <summary>
        /// Reads x.Option first, so a null x throws NullReferenceException.
        /// </summary>
        public GetFieldResourceMastersRequest(GetFieldResourceMastersRequest x)
            : this(x.Option)
            {
        }
        static GetFieldResourceMastersRequest()
        {
            TypeRepository.Register(typeof(GetFieldResourceMastersRequest), new ComplexTypeInfo(typeof(GetFieldResourceMastersRequest), new RecordFieldInfo[] { new RecordFieldInfo(typeof(GetMastersOption), "option", 0) }, -176571332, New, null));
        }
        private static GetFieldResourceMastersRequest New() {
            return new GetFieldResourceMastersRequest();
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
                // Stores the object itself without cloning; a value of another type throws
                // InvalidCastException.
                case 0 : Option = (GetMastersOption)value; break;
            }
        }
    }
}
