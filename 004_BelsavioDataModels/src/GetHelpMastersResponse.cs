/*
 * Response payload holding an array of HelpMaster records. The static constructor registers its
 * single field "masters" at index 0 with TypeRepository, together with the New factory the
 * framework uses to create empty instances before filling them through Set.
 */
using GeneratedCommon.Reflection;
using System.Collections.Generic;
using System.Linq;
namespace Belsavio.DataModels
{
    public class GetHelpMastersResponse : IRecordAccessor
    {
        #region Fields
        public HelpMaster[] Masters {get;set;}
        #endregion
        #region Constructors
        public GetHelpMastersResponse() {}
        public GetHelpMastersResponse(IEnumerable<HelpMaster> masters) {
            // Builds a fresh array from the DeepClone of each element. Null input leaves Masters
            // null, and an empty sequence gives an empty array.
            if(masters!=null) Masters=masters.Select(a=>a.DeepClone()).ToArray();
        }
        public GetHelpMastersResponse(GetHelpMastersResponse x) : this((IEnumerable<HelpMaster>)x.Masters) {}
        static GetHelpMastersResponse() {
            TypeRepository.Register(typeof(GetHelpMastersResponse),new ComplexTypeInfo(typeof(GetHelpMastersResponse),
                new RecordFieldInfo[]{
                    new RecordFieldInfo(typeof(HelpMaster[]),"masters",0),
                    },127635689,New,null));
        }
        private static GetHelpMastersResponse New() { return new GetHelpMastersResponse(); }
        #endregion
        #region IRecordAccessor
        object IRecordAccessor.Get(int index) {
            switch(index) {
            default: return null;
            // Returns the stored array itself, not a copy, so changes to its elements show up in
            // this response.
            case 0: return Masters;}
        }
        void IRecordAccessor.Set(int index, object value) {
            switch(index) {
            default: return;
            case 0: Masters=(HelpMaster[])value; break;
            }
        }
        #endregion
    }
}
