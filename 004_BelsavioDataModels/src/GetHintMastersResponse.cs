/*
 * Response payload carrying HintMaster records that also accepts a MasterRepository through
 * IDependent. The record framework creates it through New and fills Masters through Set at index
 * 0. The repository is then handed in through SetRepository, which keeps it and passes it on to
 * the current array.
 */
using GeneratedCommon.Reflection;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
namespace Belsavio.DataModels
{
    public class GetHintMastersResponse : IRecordAccessor, IDependent<MasterRepository>
    {
        #region Fields
        public HintMaster[] Masters {get;set;}
        #endregion
        #region Constructors
        public GetHintMastersResponse() {}
        public GetHintMastersResponse(IEnumerable<HintMaster> masters) {
            if(masters!=null) Masters=masters.Select(a=>a.DeepClone()).ToArray();
        }
        public GetHintMastersResponse(GetHintMastersResponse x) : this((IEnumerable<HintMaster>)x.Masters) {}
        static GetHintMastersResponse() {
            TypeRepository.Register(typeof(GetHintMastersResponse),new ComplexTypeInfo(typeof(GetHintMastersResponse),
                new RecordFieldInfo[]{
                    new RecordFieldInfo(typeof(HintMaster[]),"masters",0),
                    },1520870281,New,null));
        }
        private static GetHintMastersResponse New() { return new GetHintMastersResponse(); }
        #endregion
        #region IRecordAccessor
        object IRecordAccessor.Get(int index) {
            switch(index) {
            default: return null;
            case 0: return Masters;}
        }
        void IRecordAccessor.Set(int index, object value) {
            switch(index) {
            default: return;
            case 0: Masters=(HintMaster[])value; break;
            }
        }
        #endregion
        #region IDependent
        /// <summary>
        /// Holds the last repository given to SetRepository; it is null until that call.
        /// </summary>
        protected MasterRepository _masters;
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
            _masters = repository;
            // Only the array present at call time receives the repository. A Masters array
            // assigned afterwards stays without it until SetRepository runs again. A null array is
            // skipped, but the repository is still kept.
            if(Masters!=null) ((IEnumerable<HintMaster>)Masters).SetRepository(repository);
        }
        #endregion
    }
}
