/*
 * Request payload wrapping one GetMastersOption, in the same shape as the other master requests.
 * It is registered with TypeRepository under the field name "option" at index 0.
 */
using GeneratedCommon.Reflection;
namespace Belsavio.DataModels
{
    public class GetHintMastersRequest : IRecordAccessor
    {
        #region Fields
        public GetMastersOption Option {get;set;}
        #endregion
        #region Constructors
        public GetHintMastersRequest() {}
        public GetHintMastersRequest(GetMastersOption option) {
            // Null stays null; a non-null option is replaced by its DeepClone result.
            if(option!=null) Option=option.DeepClone();
        }
        /// <summary>
        /// Reading x.Option throws NullReferenceException when x is null.
        /// </summary>
        public GetHintMastersRequest(GetHintMastersRequest x) : this(x.Option) {}
        static GetHintMastersRequest() {
            TypeRepository.Register(typeof(GetHintMastersRequest),new ComplexTypeInfo(typeof(GetHintMastersRequest),
                new RecordFieldInfo[]{
                    new RecordFieldInfo(typeof(GetMastersOption),"option",0),
                    },704404767,New,null));
        }
        private static GetHintMastersRequest New() { return new GetHintMastersRequest(); }
        #endregion
        #region IRecordAccessor
        object IRecordAccessor.Get(int index) {
            switch(index) {
            // Unknown indexes yield null rather than an error, so callers cannot tell them apart
            // from an unset Option.
            default: return null;
            case 0: return Option;}
        }
        void IRecordAccessor.Set(int index, object value) {
            switch(index) {
            default: return;
            case 0: Option=(GetMastersOption)value; break;
            }
        }
        #endregion
    }
}
