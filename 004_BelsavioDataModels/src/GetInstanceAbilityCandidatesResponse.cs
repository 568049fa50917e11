/*
 * Response payload holding an array of EquipmentInstanceAbility entries under the name
 * "instance_abilities" at index 0. Its static constructor registers that layout and the New
 * factory with TypeRepository. The constructors fill the array through DeepClone, while Set stores
 * whatever array it receives.
 */
using GeneratedCommon.Reflection;
using System.Collections.Generic;
using System.Linq;
namespace Belsavio.DataModels
{
    public class GetInstanceAbilityCandidatesResponse : IRecordAccessor
    {
        #region Fields
        public EquipmentInstanceAbility[] InstanceAbilities {get;set;}
        #endregion
        #region Constructors
        public GetInstanceAbilityCandidatesResponse() {}
        public GetInstanceAbilityCandidatesResponse(IEnumerable<EquipmentInstanceAbility> instanceAbilities) {
            // A null sequence leaves InstanceAbilities null. An empty sequence instead yields an
            // array of length 0, which is not the same as null.
            if(instanceAbilities!=null) InstanceAbilities=instanceAbilities.Select(a=>a.DeepClone()).ToArray();
        }
        /// <summary>
        /// Copying another response goes through the sequence constructor, so the new instance gets
        /// cloned elements in a separate array.
        /// </summary>
        public GetInstanceAbilityCandidatesResponse(GetInstanceAbilityCandidatesResponse x) : this((IEnumerable<EquipmentInstanceAbility>)x.InstanceAbilities) {}
        static GetInstanceAbilityCandidatesResponse() {
            TypeRepository.Register(typeof(GetInstanceAbilityCandidatesResponse),new ComplexTypeInfo(typeof(GetInstanceAbilityCandidatesResponse),
                new RecordFieldInfo[]{
                    new RecordFieldInfo(typeof(EquipmentInstanceAbility[]),"instance_abilities",0),
                    },1786995885,New,null));
        }
        private static GetInstanceAbilityCandidatesResponse New() { return new GetInstanceAbilityCandidatesResponse(); }
        #endregion
        #region IRecordAccessor
        object IRecordAccessor.Get(int index) {
            switch(index) {
            default: return null;
            case 0: return InstanceAbilities;}
        }
        void IRecordAccessor.Set(int index, object value) {
            switch(index) {
            default: return;
            case 0: InstanceAbilities=(EquipmentInstanceAbility[])value; break;
            }
        }
        #endregion
    }
}
