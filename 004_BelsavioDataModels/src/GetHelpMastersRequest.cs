/*
 * Request payload holding one GetMastersOption. It is registered with TypeRepository so the record
 * framework can build it through New and reach the option at field index 0 through Get and Set.
 */
using GeneratedCommon.Reflection;
namespace Belsavio.DataModels
{
    public class GetHelpMastersRequest : IRecordAccessor
    {
        #region Fields
        public GetMastersOption Option {get;set;}
        #endregion
        #region Constructors
        public GetHelpMastersRequest() {}
        public GetHelpMastersRequest(GetMastersOption option) {
            // A null option leaves Option null; otherwise it stores the result of DeepClone rather
            // than the caller's object.
            if(option!=null) Option=option.DeepClone();
        }
        public GetHelpMastersRequest(GetHelpMastersRequest x) : this(x.Option) {}
        static GetHelpMastersRequest() {
            TypeRepository.Register(typeof(GetHelpMastersRequest),new ComplexTypeInfo(typeof(GetHelpMastersRequest),
                new RecordFieldInfo[]{
                    new RecordFieldInfo(typeof(GetMastersOption),"option",0),
                    },2048526321,New,null));
        }
        private static GetHelpMastersRequest New() { return new GetHelpMastersRequest(); }
        #endregion
        #region IRecordAccessor
        object IRecordAccessor.Get(int index) {
            switch(index) {
            default: return null;
            case 0: return Option;}
        }
        void IRecordAccessor.Set(int index, object value) {
            switch(index) {
            default: return;
            // Assigns without cloning; a value of any other type throws InvalidCastException.
            case 0: Option=(GetMastersOption)value; break;
            }
        }
        #endregion
    }
}
