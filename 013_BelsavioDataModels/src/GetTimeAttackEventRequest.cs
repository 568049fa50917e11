/*
 * Request record with two int fields, "ranking_event_slot_id" at 0 and "ranking_event_event_id" at
 * 1. The serializer can reach both either as boxed objects or as Numbers. The static constructor
 * registers them with TypeRepository, and the four accessor methods map each index to its
 * property.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
        public struct GetTimeAttackEventRequest : IRecordAccessor, IRecordNumberAccessor
        {
		
                public int RankingEventSlotId { get; set; }
		
                public int RankingEventEventId { get; set; }
		
        public GetTimeAttackEventRequest(int rankingEventSlotId, int rankingEventEventId)
        {
            RankingEventSlotId = rankingEventSlotId;
            RankingEventEventId = rankingEventEventId;
		}

        static GetTimeAttackEventRequest()
        {
            // Both fields are flagged true, and both are the indices that GetNumber and SetNumber
            // handle.
            TypeRepository.Register(typeof(GetTimeAttackEventRequest),
			new ComplexTypeInfo(typeof(GetTimeAttackEventRequest),
				new RecordFieldInfo(typeof(int), "ranking_event_slot_id", 0, true),
				new RecordFieldInfo(typeof(int), "ranking_event_event_id", 1, true)		  
			, -270493042, () => new GetTimeAttackEventRequest(), null));
        }
        object IRecordAccessor.Get(int index)
        {
		switch(index) {
					case 0:
				return RankingEventSlotId;
					case 1:
				return RankingEventEventId;
		}
			// Indices outside 0 and 1 return null.
			return null;
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
		switch(index) {
					case 0:
				// Each int maps straight to a Number; for example, slot 3 and event 7 give Number
				// 3 at index 0 and Number 7 at index 1.
				return (Number)RankingEventSlotId;
					case 1:
				return (Number)RankingEventEventId;
		}
			// Any other index yields default(Number).
			return default(Number);
		}
        void IRecordAccessor.Set(int index, object value)
        {
		switch(index) {
				case 0:
					// Unboxing null or a non-int throws.
					RankingEventSlotId = (int)value; 
					break;
				case 1:
					RankingEventEventId = (int)value; 
					break;
		}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
		switch(index) {
			case 0:
				// Uses Number's conversion to int; indices outside 0 and 1 are ignored.
				RankingEventSlotId = (int)value; 
				break;
			case 1:
				RankingEventEventId = (int)value; 
				break;
		}
		}
		}
}
