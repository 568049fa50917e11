/*
 * Response record wrapping one TimeAttackEvent, "time_attack_event" at index 0, that the
 * serializer reads and writes by index. Both a SyncRepository and a MasterRepository can be
 * injected, and each is forwarded to the wrapped event without being stored. The event must
 * therefore be assigned before injection to receive them.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
        public struct GetTimeAttackEventResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
        {
		
                public TimeAttackEvent TimeAttackEvent { get; set; }
		
        public GetTimeAttackEventResponse(TimeAttackEvent timeAttackEvent)
        {
            TimeAttackEvent = timeAttackEvent;
		}

        static GetTimeAttackEventResponse()
        {
            // Index 0 here matches the case in Get and Set, and the field has no numeric form.
            TypeRepository.Register(typeof(GetTimeAttackEventResponse),
			new ComplexTypeInfo(typeof(GetTimeAttackEventResponse),
				new RecordFieldInfo(typeof(TimeAttackEvent), "time_attack_event", 0, false)		  
			, -16190988, () => new GetTimeAttackEventResponse(), null));
        }
        object IRecordAccessor.Get(int index)
        {
		switch(index) {
					case 0:
				return TimeAttackEvent;
		}
			// Unknown indices return null.
			return null;
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
		switch(index) {
					default:
			// Every index yields default(Number).
			return default(Number);
		}
		}
        void IRecordAccessor.Set(int index, object value)
        {
		switch(index) {
				case 0:
					// The cast throws when the value is not a TimeAttackEvent.
					TimeAttackEvent = (TimeAttackEvent)value; 
					break;
		}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
		// Every call is ignored.
		switch(index) {
		}
		}

        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            // Forwards only when an event is present; otherwise the repository is dropped.
            if(TimeAttackEvent != null)
				TimeAttackEvent.SetRepository(repository);
		}


        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            // Same null check as the SyncRepository path; nothing is kept for an event set later.
            if(TimeAttackEvent != null)
				TimeAttackEvent.SetRepository(repository);
		}

		}
}
