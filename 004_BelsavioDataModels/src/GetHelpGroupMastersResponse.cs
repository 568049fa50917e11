/*
 * Carries an array of HelpGroupMaster records as a response payload and exposes it to the record
 * framework by position. The static constructor registers the type with TypeRepository, so the
 * framework can create it through New and read or write its single field "masters" through Get and
 * Set at index 0.
 */
using GeneratedCommon.Reflection;
using System.Collections.Generic;
using System.Linq;
namespace Belsavio.DataModels
{
    public class GetHelpGroupMastersResponse : IRecordAccessor
    {
        #region Fields
        public HelpGroupMaster[] Masters {get;set;}
        #endregion
        #region Constructors
        public GetHelpGroupMastersResponse() {}
        public GetHelpGroupMastersResponse(IEnumerable<HelpGroupMaster> masters) {
            // Each element goes through DeepClone into a new array built by ToArray. A null
            // sequence leaves Masters null.
            if(masters!=null) Masters=masters.Select(a=>a.DeepClone()).ToArray();
        }
        /// <summary>
        /// Copies by way of the sequence constructor, so the copy gets cloned elements. A null x
        /// throws NullReferenceException when x.Masters is read.
        /// </summary>
        public GetHelpGroupMastersResponse(GetHelpGroupMastersResponse x) : this((IEnumerable<HelpGroupMaster>)x.Masters) {}
        static GetHelpGroupMastersResponse() {
            TypeRepository.Register(typeof(GetHelpGroupMastersResponse),new ComplexTypeInfo(typeof(GetHelpGroupMastersResponse),
                new RecordFieldInfo[]{
                    new RecordFieldInfo(typeof(HelpGroupMaster[]),"masters",0),
                    },130698128,New,null));
        }
        private static GetHelpGroupMastersResponse New() { return new GetHelpGroupMastersResponse(); }
        #endregion
        #region IRecordAccessor
        object IRecordAccessor.Get(int index) {
            switch(index) {
            default: return null;
            case 0: return Masters;}
        }
        /// <summary>
        /// Stores the value as given, without DeepClone. A value that is not a HelpGroupMaster
        /// array throws InvalidCastException, and unknown indexes are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value) {
            switch(index) {
            default: return;
            case 0: Masters=(HelpGroupMaster[])value; break;
            }
        }
        #endregion
    }
}
