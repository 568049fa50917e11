/*
 * Carries the outcome of joining a room: either an error, or the room id, address, member list and
 * a typed room-creation payload. The abstract base holds the fields that don't depend on the
 * payload type, so callers can inspect them without naming TRoomCreationInfo. The generic subclass
 * adds Room and registers itself with TypeRepository. A serializer can then build an empty
 * instance through New and access the five fields by index 0 to 4 through IRecordAccessor.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace GeneratedCommon.Rts.Channels
{
	public abstract class JoinResult
	{
		public JoinError? Error { get; set; }
		public int? RoomId { get; set; }
		public int? Address { get; set; }
		public int[] Members { get; set; }

		protected JoinResult()
		{
		}

		/// <summary>
		/// Error-only form: RoomId, Address, Members and Room stay null or default.
		/// </summary>
		protected JoinResult(JoinError? error)
		{
			Error = error;
		}

		/// <summary>
		/// Success form: Error stays null, so Error.HasValue separates the two shapes built by
		/// these constructors.
		/// </summary>
		protected JoinResult(int? roomId, int? address, int[] members)
		{
			RoomId = roomId;
			Address = address;
			Members = members;
		}
	}

	public class JoinResult<TRoomCreationInfo> : JoinResult, IRecordAccessor
	{
		public TRoomCreationInfo Room { get; set; }

		public JoinResult()
		{
		}

		public JoinResult(JoinError? error) : base(error)
		{
		}

		public JoinResult(int? roomId, int? address, int[] members, TRoomCreationInfo room) : base(roomId, address, members)
		{
			Room = room;
		}

		static JoinResult()
		{
			var type = typeof(JoinResult<TRoomCreationInfo>);
			TypeRepository.Register(type, new ComplexTypeInfo(typeof(JoinResult<TRoomCreationInfo>), new RecordFieldInfo[] { new RecordFieldInfo(typeof(JoinError?), "error", 0, false), new RecordFieldInfo(typeof(int?), "room_id", 1, false), new RecordFieldInfo(typeof(int?), "address", 2, false), new RecordFieldInfo(typeof(int[]), "members", 3, false), new RecordFieldInfo(typeof(TRoomCreationInfo), "room", 4, false), }, 2023034245, () => New(), null));
		}

		static JoinResult<TRoomCreationInfo> New()
		{
			return new JoinResult<TRoomCreationInfo>();
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Error;
				case 1: return RoomId;
				case 2: return Address;
				case 3: return Members;
				case 4: return Room;
				// Any index outside 0 to 4 reads as null, and Set ignores it.
				default: return null;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				// A null value casts to an empty JoinError?, so setting null clears the error.
				case 0: Error = (JoinError?)value; break;
				case 1: RoomId = (int?)value; break;
				case 2: Address = (int?)value; break;
				case 3: Members = (int[])value; break;
				case 4: Room = (TRoomCreationInfo)value; break;
			}
		}
	}
}
