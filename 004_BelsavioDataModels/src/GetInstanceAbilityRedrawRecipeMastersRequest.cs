/*
 * Request payload holding one GetMastersOption at field index 0 under the name "option". The
 * static constructor registers it with TypeRepository and passes New, so the framework can make an
 * empty instance and then fill Option through Set.
 */
using GeneratedCommon.Reflection;
namespace Belsavio.DataModels
{
    public class GetInstanceAbilityRedrawRecipeMastersRequest : IRecordAccessor
    {
        #region Fields
        public GetMastersOption Option {get;set;}
        #endregion
        #region Constructors
        public GetInstanceAbilityRedrawRecipeMastersRequest() {}
        public GetInstanceAbilityRedrawRecipeMastersRequest(GetMastersOption option) {
            if(option!=null) Option=option.DeepClone();
        }
        public GetInstanceAbilityRedrawRecipeMastersRequest(GetInstanceAbilityRedrawRecipeMastersRequest x) : this(x.Option) {}
        /// <summary>
        /// The runtime runs this once, before the first instance is created or any static member is
        /// used.
        /// </summary>
        static GetInstanceAbilityRedrawRecipeMastersRequest() {
            TypeRepository.Register(typeof(GetInstanceAbilityRedrawRecipeMastersRequest),new ComplexTypeInfo(typeof(GetInstanceAbilityRedrawRecipeMastersRequest),
                new RecordFieldInfo[]{
                    new RecordFieldInfo(typeof(GetMastersOption),"option",0),
                    },-1474531551,New,null));
        }
        private static GetInstanceAbilityRedrawRecipeMastersRequest New() { return new GetInstanceAbilityRedrawRecipeMastersRequest(); }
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
            // Stores the reference unchanged, unlike the option constructor, which clones.
            case 0: Option=(GetMastersOption)value; break;
            }
        }
        #endregion
    }
}
