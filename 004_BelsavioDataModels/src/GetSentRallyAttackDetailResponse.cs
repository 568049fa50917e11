/*
 * Answers a sent rally attack detail request with the list of battle attendees. The sequence
 * constructor passes each attendee through DeepClone and collects the results into a new array.
 * The clone constructor reuses that path. The single field is registered at index 0. Each
 * SetRepository overload keeps its repository and passes it on to the array when one is set, so
 * that overload has to run after the array is filled.
 */
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    /// <summary>
    /// <see cref="GetSentRallyAttackDetailRequest"/> に対する応答型
    /// </summary>
    public class GetSentRallyAttackDetailResponse : IRecordAccessor, IDependent<MasterRepository>, IDependent<SyncRepository>
    {
        /// <summary>
        /// Each is filled only by the SetRepository overload of its own type, so one stays null
        /// when only the other is called.
        /// </summary>
        protected MasterRepository _masters;
        protected SyncRepository _inventories;

        /// <summary>
        /// Null when built with the parameterless constructor or from a null sequence.
        /// </summary>
        public BattleAttendee[] Attendees
        {
            get;
            set;
        } = default;

        /// <summary>
        /// new instance
        /// </summary>
        public GetSentRallyAttackDetailResponse()
        {

        }

        /// <summary>
        /// new instance
        /// </summary>
        /// <param name="attendees"><see cref="Attendees"/></param>
        public GetSentRallyAttackDetailResponse(global::System.Collections.Generic.IEnumerable<BattleAttendee> attendees)
        {
            // An empty sequence yields an empty array, while null input leaves Attendees null.
            if (attendees is not null) this.Attendees = attendees.Select(a => a.DeepClone()).ToArray();
        }
    
        /// <summary>
        /// clone constructor
        /// </summary>
        public GetSentRallyAttackDetailResponse(GetSentRallyAttackDetailResponse x) : this(x.Attendees)
        { 
        
        }

        // for serialization 
        static GetSentRallyAttackDetailResponse()
        { 
            // Name and index 0 must match the accessor cases below.
            TypeRepository.Register(typeof(GetSentRallyAttackDetailResponse), new ComplexTypeInfo(type: typeof(GetSentRallyAttackDetailResponse), fields: new RecordFieldInfo[]{new RecordFieldInfo(fieldType: typeof(BattleAttendee[]), name: "attendees", index: 0), }, hashCode: 1078702978, creator: New));
        }
    
        // for serialization
        private static GetSentRallyAttackDetailResponse New() => new GetSentRallyAttackDetailResponse();
    
        // for serialization
        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
                case 0: return Attendees;
            }
            // Indices other than 0 return null.
            return null;
        }

        // for serialization
        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
                // Stored by reference, without the cloning the constructor performs.
                case 0: this.Attendees = (BattleAttendee[])value;
                    break;
            }
        }
    
        // deserialization helper for client
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            // Forwarding is skipped while Attendees is null, and an array assigned later does not
            // get this repository.
            _masters = repository;
            if (this.Attendees != null) this.Attendees.SetRepository(repository);
        }

        // deserialization helper for server
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            // Same forwarding as the master overload, with the sync repository kept in
            // _inventories.
            _inventories = repository;
            if (this.Attendees != null) this.Attendees.SetRepository(repository);
        }
    }
}
