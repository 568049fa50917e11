/*
 * Response payload carrying InstanceAbilityRedrawRecipeMaster records and taking a
 * MasterRepository through IDependent. The framework builds it through New and sets Masters at
 * index 0; after that, SetRepository records the repository and hands it to the array. Building
 * from a sequence or from another response clones each element through DeepClone into a new array.
 */
using GeneratedCommon.Reflection;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
namespace Belsavio.DataModels
{
    public class GetInstanceAbilityRedrawRecipeMastersResponse : IRecordAccessor, IDependent<MasterRepository>
    {
        #region Fields
        public InstanceAbilityRedrawRecipeMaster[] Masters {get;set;}
        #endregion
        #region Constructors
        public GetInstanceAbilityRedrawRecipeMastersResponse() {}
        public GetInstanceAbilityRedrawRecipeMastersResponse(IEnumerable<InstanceAbilityRedrawRecipeMaster> masters) {
            // Null input leaves Masters null. No repository is set here; it must come through
            // SetRepository.
            if(masters!=null) Masters=masters.Select(a=>a.DeepClone()).ToArray();
        }
        public GetInstanceAbilityRedrawRecipeMastersResponse(GetInstanceAbilityRedrawRecipeMastersResponse x) : this((IEnumerable<InstanceAbilityRedrawRecipeMaster>)x.Masters) {}
        static GetInstanceAbilityRedrawRecipeMastersResponse() {
            TypeRepository.Register(typeof(GetInstanceAbilityRedrawRecipeMastersResponse),new ComplexTypeInfo(typeof(GetInstanceAbilityRedrawRecipeMastersResponse),
                new RecordFieldInfo[]{
                    new RecordFieldInfo(typeof(InstanceAbilityRedrawRecipeMaster[]),"masters",0),
                    },-1419431377,New,null));
        }
        private static GetInstanceAbilityRedrawRecipeMastersResponse New() { return new GetInstanceAbilityRedrawRecipeMastersResponse(); }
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
            case 0: Masters=(InstanceAbilityRedrawRecipeMaster[])value; break;
            }
        }
        #endregion
        #region IDependent
        /// <summary>
        /// Protected, so derived types can read it; it is null until SetRepository runs.
        /// </summary>
        protected MasterRepository _masters;
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) {
            _masters = repository;
            // The cast to IEnumerable selects the sequence form of the SetRepository extension for
            // the array. Arrays assigned later through Set do not receive the repository.
            if(Masters!=null) ((IEnumerable<InstanceAbilityRedrawRecipeMaster>)Masters).SetRepository(repository);
        }
        #endregion
    }
}
