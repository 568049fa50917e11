/*
 * Requests the detail of a sent rally attack, identified by one integer. The value is copied by
 * plain assignment and registered at index 0 under rally_attack_id. It is read and written through
 * the IRecordAccessor switches, with no repository wiring.
 */
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class GetSentRallyAttackDetailRequest : IRecordAccessor
    {
        /// <summary>
        /// Defaults to 0 with the parameterless constructor; nothing here rejects 0 or negative
        /// IDs.
        /// </summary>
        public int RallyAttackId
        {
            get;
            set;
        } = default;

        /// <summary>
        /// new instance
        /// </summary>
        public GetSentRallyAttackDetailRequest()
        {

        }

        /// <summary>
        /// new instance
        /// </summary>
        /// <param name="rallyAttackId"><see cref="RallyAttackId"/></param>
        public GetSentRallyAttackDetailRequest(int rallyAttackId)
        {
            this.RallyAttackId = rallyAttackId;
        }
    
        /// <summary>
        /// clone constructor
        /// </summary>
        public GetSentRallyAttackDetailRequest(GetSentRallyAttackDetailRequest x) : this(x.RallyAttackId)
        { 
        
        }

        // for serialization 
        static GetSentRallyAttackDetailRequest()
        { 
            // The registered name and index must agree with the Get and Set cases.
            TypeRepository.Register(typeof(GetSentRallyAttackDetailRequest), new ComplexTypeInfo(type: typeof(GetSentRallyAttackDetailRequest), fields: new RecordFieldInfo[]{new RecordFieldInfo(fieldType: typeof(int), name: "rally_attack_id", index: 0), }, hashCode: -777173653, creator: New));
        }
    
        // for serialization
        private static GetSentRallyAttackDetailRequest New() => new GetSentRallyAttackDetailRequest();
    
        // for serialization
        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0: return RallyAttackId;
            }
            // Any index other than 0 returns null.
            return null;
        }

        // for serialization
        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
                // Unboxing throws if value is null or not a boxed int, so this field cannot be
                // cleared through Set.
                case 0: this.RallyAttackId = (int)value;
                    break;
            }
        }
    }
}
