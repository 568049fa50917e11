/*
 * Request payload holding one GetMastersOption. It is registered with TypeRepository as field
 * "option" at index 0, along with the New factory the framework uses to create empty instances.
 */
using GeneratedCommon.Reflection;
namespace Belsavio.DataModels
{
    public class GetLoginBonusMastersRequest : IRecordAccessor
    {
        #region Fields
        public GetMastersOption Option {get;set;}
        #endregion
        #region Constructors
        public GetLoginBonusMastersRequest() {}
        public GetLoginBonusMastersRequest(GetMastersOption option) {
            // Null stays null; a non-null option is stored as its DeepClone result, whereas Set
            // later stores values without cloning.
            if(option!=null) Option=option.DeepClone();
        }
        public GetLoginBonusMastersRequest(GetLoginBonusMastersRequest x) : this(x.Option) {}
        static GetLoginBonusMastersRequest() {
            TypeRepository.Register(typeof(GetLoginBonusMastersRequest),new ComplexTypeInfo(typeof(GetLoginBonusMastersRequest),
                new RecordFieldInfo[]{
                    new RecordFieldInfo(typeof(GetMastersOption),"option",0),
                    },-1714297461,New,null));
        }
        private static GetLoginBonusMastersRequest New() { return new GetLoginBonusMastersRequest(); }
        #endregion
        #region IRecordAccessor
        object IRecordAccessor.Get(int index) {
            switch(index) {
            default: return null;
            // Returns the stored option itself; unknown indexes give null.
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
