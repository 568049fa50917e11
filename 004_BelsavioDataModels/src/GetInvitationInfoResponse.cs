/*
 * Response payload wrapping one InvitationInfo. It is registered with TypeRepository as field
 * "info" at index 0, so the record framework can create it through New and read or write Info by
 * position.
 */
using GeneratedCommon.Reflection;
namespace Belsavio.DataModels
{
    public class GetInvitationInfoResponse : IRecordAccessor
    {
        #region Fields
        public InvitationInfo Info {get;set;}
        #endregion
        #region Constructors
        public GetInvitationInfoResponse() {}
        public GetInvitationInfoResponse(InvitationInfo info) {
            // A null info leaves Info null; otherwise the DeepClone result is stored.
            if(info!=null) Info=info.DeepClone();
        }
        /// <summary>
        /// Delegates to the info constructor, so the copy holds a clone. A null x throws when
        /// x.Info is read.
        /// </summary>
        public GetInvitationInfoResponse(GetInvitationInfoResponse x) : this(x.Info) {}
        static GetInvitationInfoResponse() {
            TypeRepository.Register(typeof(GetInvitationInfoResponse),new ComplexTypeInfo(typeof(GetInvitationInfoResponse),
                new RecordFieldInfo[]{
                    new RecordFieldInfo(typeof(InvitationInfo),"info",0),
                    },2045907195,New,null));
        }
        private static GetInvitationInfoResponse New() { return new GetInvitationInfoResponse(); }
        #endregion
        #region IRecordAccessor
        object IRecordAccessor.Get(int index) {
            switch(index) {
            default: return null;
            case 0: return Info;}
        }
        void IRecordAccessor.Set(int index, object value) {
            switch(index) {
            default: return;
            case 0: Info=(InvitationInfo)value; break;
            }
        }
        #endregion
    }
}
