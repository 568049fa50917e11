#pragma warning disable 1591

namespace Belsavio.Chat.DataModels
{
	
	/// <summary>
	/// A room record: index 0 holds the wire field name and index 1 holds the eventLog array of
	/// ChatLog entries.
	/// </summary>
	public class ChatRoom
		: global::GeneratedCommon.Reflection.IRecordAccessor,
		global::GeneratedCommon.Reflection.IRecordNumberAccessor,
		global::GeneratedCommon.IDependent<global::Belsavio.DataModels.SyncRepository>, global::GeneratedCommon.IDependent<global::Belsavio.DataModels.MasterRepository>
	{
		
		/// <summary>
		/// Holds the last SyncRepository given through SetRepository. It is null until that call
		/// and is replaced on each later call.
		/// </summary>
		protected global::Belsavio.DataModels.SyncRepository _inventories;
		/// <summary>
		/// Holds the last MasterRepository given through SetRepository, which is read back only
		/// through the private MasterRepository property. It is null until set.
		/// </summary>
		protected global::Belsavio.DataModels.MasterRepository _masters;

		/// <summary>
		/// Leaves both properties null. The factory lambda registered in the static constructor
		/// calls this constructor.
		/// </summary>
		public ChatRoom()
		{
		}

		/// <summary>
		/// Stores the array reference as given, without copying it, and does not pass any
		/// repository to the entries.
		/// </summary>
		public ChatRoom(
			string name,
			global::Belsavio.Chat.DataModels.ChatLog[] eventLog
		)		
		{
			this.Name = name;
			this.EventLog = eventLog;
		}

		/// <summary>
		/// Runs once, before the first instance is created or a static member is used, so ChatRoom
		/// is registered only after the type is first touched. Indexes 0 and 1 listed here must
		/// match the cases in Get and Set. Both flags are false, as for every non-numeric field in
		/// this file, while the long and int fields of other records here carry true.
		/// </summary>
		static ChatRoom()
		{
			global::GeneratedCommon.Reflection.TypeRepository.Register(
				typeof(global::Belsavio.Chat.DataModels.ChatRoom),
				new global::GeneratedCommon.Reflection.ComplexTypeInfo(
					typeof(global::Belsavio.Chat.DataModels.ChatRoom),
					new global::GeneratedCommon.Reflection.RecordFieldInfo[]
					{
						new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "name", 0, false),
						new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.Chat.DataModels.ChatLog[]), "eventLog", 1, false),
					},
					-73216449,
					() => new global::Belsavio.Chat.DataModels.ChatRoom(),
					null));
		}

		public string Name { get; set; }
		public global::Belsavio.Chat.DataModels.ChatLog[] EventLog { get; set; }
		
		/// <summary>
		/// Maps a registered index to its property. Any other index returns null, which looks the
		/// same as a field whose value is null.
		/// </summary>
		object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0:
					return this.Name;
				case 1:
					return this.EventLog;
			}

			return null;
		}

		/// <summary>
		/// No field of this record is numeric, so the empty switch always falls through to the
		/// default Number.
		/// </summary>
		global::GeneratedCommon.Serialization.Number
			global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
			}

			return default(global::GeneratedCommon.Serialization.Number);
		}

		/// <summary>
		/// Casts the boxed value to the field's type. A value of another type throws
		/// InvalidCastException, null is accepted for both fields, and an unknown index is silently
		/// ignored.
		/// </summary>
		void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					this.Name = (string)value;
					break;
				case 1:
					this.EventLog = (global::Belsavio.Chat.DataModels.ChatLog[])value;
					break;
			}
		}

		/// <summary>
		/// Has nothing to set, because no index is numeric.
		/// </summary>
		void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index,
			global::GeneratedCommon.Serialization.Number value)
		{
			switch (index)
			{
			}
		}
		
		/// <summary>
		/// Keeps the repository and, if EventLog is non-null, hands it to the entries through
		/// DependentExtensions.SetRepository. An array assigned to EventLog after this call gets
		/// nothing until SetRepository is called again.
		/// </summary>
		void global::GeneratedCommon.IDependent<global::Belsavio.DataModels.SyncRepository>.SetRepository(
			global::Belsavio.DataModels.SyncRepository repository)
		{
			this._inventories = repository;
			if (this.EventLog != null)
				global::GeneratedCommon.Dependency.DependentExtensions.SetRepository(this.EventLog, repository);
		}

		/// <summary>
		/// A read-only view of _masters that returns null before the MasterRepository SetRepository
		/// call.
		/// </summary>
		private global::Belsavio.DataModels.MasterRepository MasterRepository
		{
			get { return this._masters; }
		}

		/// <summary>
		/// Uses the same order as the SyncRepository overload: store first, then pass on to
		/// EventLog when it is non-null.
		/// </summary>
		void global::GeneratedCommon.IDependent<global::Belsavio.DataModels.MasterRepository>.SetRepository(
			global::Belsavio.DataModels.MasterRepository repository)
		{
			this._masters = repository;
			if (this.EventLog != null)
				global::GeneratedCommon.Dependency.DependentExtensions.SetRepository(this.EventLog, repository);
		}
	}

	/// <summary>
	/// Reply to a join, with status at index 0 and the nested ChatRoom at index 1. It holds
	/// repositories only to pass them on to that room.
	/// </summary>
	public class ChatRoomJoinResult
		: global::GeneratedCommon.Reflection.IRecordAccessor,
		global::GeneratedCommon.Reflection.IRecordNumberAccessor,
		global::GeneratedCommon.IDependent<global::Belsavio.DataModels.SyncRepository>, global::GeneratedCommon.IDependent<global::Belsavio.DataModels.MasterRepository>
	{
		
		protected global::Belsavio.DataModels.SyncRepository _inventories;
		protected global::Belsavio.DataModels.MasterRepository _masters;

		public ChatRoomJoinResult()
		{
		}

		public ChatRoomJoinResult(
			string status,
			global::Belsavio.Chat.DataModels.ChatRoom room
		)		
		{
			this.Status = status;
			this.Room = room;
		}

		/// <summary>
		/// Registers status and room with false flags. Like every static constructor here, it runs
		/// on first use of the type.
		/// </summary>
		static ChatRoomJoinResult()
		{
			global::GeneratedCommon.Reflection.TypeRepository.Register(
				typeof(global::Belsavio.Chat.DataModels.ChatRoomJoinResult),
				new global::GeneratedCommon.Reflection.ComplexTypeInfo(
					typeof(global::Belsavio.Chat.DataModels.ChatRoomJoinResult),
					new global::GeneratedCommon.Reflection.RecordFieldInfo[]
					{
						new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "status", 0, false),
						new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.Chat.DataModels.ChatRoom), "room", 1, false),
					},
					378066645,
					() => new global::Belsavio.Chat.DataModels.ChatRoomJoinResult(),
					null));
		}

		public string Status { get; set; }
		public global::Belsavio.Chat.DataModels.ChatRoom Room { get; set; }
		
		/// <summary>
		/// Returns Status or Room by index, and null for any other index.
		/// </summary>
		object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0:
					return this.Status;
				case 1:
					return this.Room;
			}

			return null;
		}

		global::GeneratedCommon.Serialization.Number
			global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
			}

			return default(global::GeneratedCommon.Serialization.Number);
		}

		/// <summary>
		/// A Room value that is not a ChatRoom throws InvalidCastException, and unknown indexes are
		/// ignored.
		/// </summary>
		void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					this.Status = (string)value;
					break;
				case 1:
					this.Room = (global::Belsavio.Chat.DataModels.ChatRoom)value;
					break;
			}
		}

		void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index,
			global::GeneratedCommon.Serialization.Number value)
		{
			switch (index)
			{
			}
		}
		
		/// <summary>
		/// Forwards the repository only to Room, and only when Room is non-null at the time of the
		/// call.
		/// </summary>
		void global::GeneratedCommon.IDependent<global::Belsavio.DataModels.SyncRepository>.SetRepository(
			global::Belsavio.DataModels.SyncRepository repository)
		{
			this._inventories = repository;
			if (this.Room != null)
				global::GeneratedCommon.Dependency.DependentExtensions.SetRepository(this.Room, repository);
		}

		private global::Belsavio.DataModels.MasterRepository MasterRepository
		{
			get { return this._masters; }
		}

		/// <summary>
		/// Mirrors the SyncRepository overload for the master data.
		/// </summary>
		void global::GeneratedCommon.IDependent<global::Belsavio.DataModels.MasterRepository>.SetRepository(
			global::Belsavio.DataModels.MasterRepository repository)
		{
			this._masters = repository;
			if (this.Room != null)
				global::GeneratedCommon.Dependency.DependentExtensions.SetRepository(this.Room, repository);
		}
	}

	/// <summary>
	/// A join request made only of flat values; it has no nested records, so it takes no
	/// repositories. Wire names are snake_case; for example, property RoomId is room_id at index 2.
	/// </summary>
	public class ChatRoomJoinRequestParameter
		: global::GeneratedCommon.Reflection.IRecordAccessor,
		global::GeneratedCommon.Reflection.IRecordNumberAccessor
	{

		public ChatRoomJoinRequestParameter()
		{
		}

		public ChatRoomJoinRequestParameter(
			string ticket,
			long timestamp,
			string roomId,
			string userId,
			int limit,
			string[] type
		)		
		{
			this.Ticket = ticket;
			this.Timestamp = timestamp;
			this.RoomId = roomId;
			this.UserId = userId;
			this.Limit = limit;
			this.Type = type;
		}

		/// <summary>
		/// The flag is true exactly for timestamp (index 1) and limit (index 4), the two indexes
		/// that GetNumber and SetNumber handle. A new numeric field would need both a true flag
		/// here and cases in those methods to be reachable by number.
		/// </summary>
		static ChatRoomJoinRequestParameter()
		{
			global::GeneratedCommon.Reflection.TypeRepository.Register(
				typeof(global::Belsavio.Chat.DataModels.ChatRoomJoinRequestParameter),
				new global::GeneratedCommon.Reflection.ComplexTypeInfo(
					typeof(global::Belsavio.Chat.DataModels.ChatRoomJoinRequestParameter),
					new global::GeneratedCommon.Reflection.RecordFieldInfo[]
					{
						new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "ticket", 0, false),
						new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(long), "timestamp", 1, true),
						new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "room_id", 2, false),
						new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "user_id", 3, false),
						new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "limit", 4, true),
						new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(string[]), "type", 5, false),
					},
					1378444227,
					() => new global::Belsavio.Chat.DataModels.ChatRoomJoinRequestParameter(),
					null));
		}

		public string Ticket { get; set; }
		public long Timestamp { get; set; }
		public string RoomId { get; set; }
		public string UserId { get; set; }
		public int Limit { get; set; }
		public string[] Type { get; set; }
		
		/// <summary>
		/// Timestamp comes back boxed as a long and Limit boxed as an int.
		/// </summary>
		object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0:
					return this.Ticket;
				case 1:
					return this.Timestamp;
				case 2:
					return this.RoomId;
				case 3:
					return this.UserId;
				case 4:
					return this.Limit;
				case 5:
					return this.Type;
			}

			return null;
		}

		/// <summary>
		/// Only indexes 1 and 4 produce a value. For example, with Limit = 50, GetNumber(4) returns
		/// 50 converted to Number, while GetNumber(2), the string room_id, returns the default
		/// Number.
		/// </summary>
		global::GeneratedCommon.Serialization.Number
			global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 1:
					return this.Timestamp;
				case 4:
					return this.Limit;
			}

			return default(global::GeneratedCommon.Serialization.Number);
		}

		/// <summary>
		/// Unboxing demands the exact type. Index 1 accepts only a boxed long, so a boxed int 5
		/// throws InvalidCastException even though it would fit, and index 4 accepts only a boxed
		/// int.
		/// </summary>
		void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					this.Ticket = (string)value;
					break;
				case 1:
					this.Timestamp = (long)value;
					break;
				case 2:
					this.RoomId = (string)value;
					break;
				case 3:
					this.UserId = (string)value;
					break;
				case 4:
					this.Limit = (int)value;
					break;
				case 5:
					this.Type = (string[])value;
					break;
			}
		}

		/// <summary>
		/// Converts the Number back with an explicit cast for indexes 1 and 4, and ignores any
		/// other index.
		/// </summary>
		void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index,
			global::GeneratedCommon.Serialization.Number value)
		{
			switch (index)
			{
				case 1:
					this.Timestamp = (long)value;
					break;
				case 4:
					this.Limit = (int)value;
					break;
			}
		}
	}

	/// <summary>
	/// One chat log entry: string fields at indexes 0 to 3, the ChatContent meta at 4, and the
	/// numeric time and id at 5 and 6. It also exposes its id as an Identity.
	/// </summary>
	public class ChatLog
		: global::GeneratedCommon.Reflection.IRecordAccessor,
		global::GeneratedCommon.Reflection.IRecordNumberAccessor,
		global::WelneLio.Inventories.IIdentifiable,
		global::GeneratedCommon.IDependent<global::Belsavio.DataModels.SyncRepository>, global::GeneratedCommon.IDependent<global::Belsavio.DataModels.MasterRepository>
	{
		
		protected global::Belsavio.DataModels.SyncRepository _inventories;
		protected global::Belsavio.DataModels.MasterRepository _masters;

		public ChatLog()
		{
		}

		/// <summary>
		/// Stores all seven values as given, and meta receives no repository here.
		/// </summary>
		public ChatLog(
			string type,
			string userId,
			string userName,
			string data,
			global::Belsavio.DataModels.ChatContent meta,
			long time,
			int id
		)		
		{
			this.Type = type;
			this.UserId = userId;
			this.UserName = userName;
			this.Data = data;
			this.Meta = meta;
			this.Time = time;
			this.Id = id;
		}

		/// <summary>
		/// Time (index 5, long) and id (index 6, int) are the only fields with a true flag, which
		/// matches the GetNumber and SetNumber cases.
		/// </summary>
		static ChatLog()
		{
			global::GeneratedCommon.Reflection.TypeRepository.Register(
				typeof(global::Belsavio.Chat.DataModels.ChatLog),
				new global::GeneratedCommon.Reflection.ComplexTypeInfo(
					typeof(global::Belsavio.Chat.DataModels.ChatLog),
					new global::GeneratedCommon.Reflection.RecordFieldInfo[]
					{
						new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "type", 0, false),
						new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "user_id", 1, false),
						new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "user_name", 2, false),
						new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "data", 3, false),
						new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.ChatContent), "meta", 4, false),
						new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(long), "time", 5, true),
						new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "id", 6, true),
					},
					-802323895,
					() => new global::Belsavio.Chat.DataModels.ChatLog(),
					null));
		}

		public string Type { get; set; }
		public string UserId { get; set; }
		public string UserName { get; set; }
		public string Data { get; set; }
		public global::Belsavio.DataModels.ChatContent Meta { get; set; }
		public long Time { get; set; }
		public int Id { get; set; }
		
		/// <summary>
		/// Index 5 returns a boxed long and index 6 a boxed int, while indexes outside 0 to 6 give
		/// null.
		/// </summary>
		object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0:
					return this.Type;
				case 1:
					return this.UserId;
				case 2:
					return this.UserName;
				case 3:
					return this.Data;
				case 4:
					return this.Meta;
				case 5:
					return this.Time;
				case 6:
					return this.Id;
			}

			return null;
		}

		/// <summary>
		/// For example, with Time = 1000 and Id = 7, GetNumber(5) gives 1000 and GetNumber(6) gives
		/// 7, while index 3 gives the default Number.
		/// </summary>
		global::GeneratedCommon.Serialization.Number
			global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 5:
					return this.Time;
				case 6:
					return this.Id;
			}

			return default(global::GeneratedCommon.Serialization.Number);
		}

		/// <summary>
		/// Index 5 needs a boxed long and index 6 a boxed int. A boxed long passed for index 6
		/// throws InvalidCastException rather than being narrowed.
		/// </summary>
		void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					this.Type = (string)value;
					break;
				case 1:
					this.UserId = (string)value;
					break;
				case 2:
					this.UserName = (string)value;
					break;
				case 3:
					this.Data = (string)value;
					break;
				case 4:
					this.Meta = (global::Belsavio.DataModels.ChatContent)value;
					break;
				case 5:
					this.Time = (long)value;
					break;
				case 6:
					this.Id = (int)value;
					break;
			}
		}

		/// <summary>
		/// Reverses GetNumber with explicit casts, and other indexes are ignored.
		/// </summary>
		void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index,
			global::GeneratedCommon.Serialization.Number value)
		{
			switch (index)
			{
				case 5:
					this.Time = (long)value;
					break;
				case 6:
					this.Id = (int)value;
					break;
			}
		}
		
		/// <summary>
		/// This is an explicit implementation, so ChatLog.Id stays an int while code that uses the
		/// entry as IIdentifiable gets an Identity built by IdentityExtensions.ToIdentity.
		/// </summary>
		global::WelneLio.Inventories.Identity global::WelneLio.Inventories.IIdentifiable.Id
		{
			get { return global::WelneLio.Inventories.IdentityExtensions.ToIdentity(this.Id); }
		}

		/// <summary>
		/// Passes the repository to Meta only when Meta is non-null, so a Meta assigned later does
		/// not receive it.
		/// </summary>
		void global::GeneratedCommon.IDependent<global::Belsavio.DataModels.SyncRepository>.SetRepository(
			global::Belsavio.DataModels.SyncRepository repository)
		{
			this._inventories = repository;
			if (this.Meta != null)
				global::GeneratedCommon.Dependency.DependentExtensions.SetRepository(this.Meta, repository);
		}

		private global::Belsavio.DataModels.MasterRepository MasterRepository
		{
			get { return this._masters; }
		}

		/// <summary>
		/// Does the same as the SyncRepository overload, but for MasterRepository.
		/// </summary>
		void global::GeneratedCommon.IDependent<global::Belsavio.DataModels.MasterRepository>.SetRepository(
			global::Belsavio.DataModels.MasterRepository repository)
		{
			this._masters = repository;
			if (this.Meta != null)
				global::GeneratedCommon.Dependency.DependentExtensions.SetRepository(this.Meta, repository);
		}
	}

	/// <summary>
	/// An incoming message with the same layout as ChatLog, except that index 0 is room_id instead
	/// of type. The numeric indexes 5 and 6 and the Identity mapping are unchanged.
	/// </summary>
	public class ReceivedChatMessage
		: global::GeneratedCommon.Reflection.IRecordAccessor,
		global::GeneratedCommon.Reflection.IRecordNumberAccessor,
		global::WelneLio.Inventories.IIdentifiable,
		global::GeneratedCommon.IDependent<global::Belsavio.DataModels.SyncRepository>, global::GeneratedCommon.IDependent<global::Belsavio.DataModels.MasterRepository>
	{
		
		protected global::Belsavio.DataModels.SyncRepository _inventories;
		protected global::Belsavio.DataModels.MasterRepository _masters;

		public ReceivedChatMessage()
		{
		}

		public ReceivedChatMessage(
			string roomId,
			string userId,
			string userName,
			string data,
			global::Belsavio.DataModels.ChatContent meta,
			long time,
			int id
		)		
		{
			this.RoomId = roomId;
			this.UserId = userId;
			this.UserName = userName;
			this.Data = data;
			this.Meta = meta;
			this.Time = time;
			this.Id = id;
		}

		/// <summary>
		/// Flags are true only for time and id, at the same indexes 5 and 6 that GetNumber and
		/// SetNumber use.
		/// </summary>
		static ReceivedChatMessage()
		{
			global::GeneratedCommon.Reflection.TypeRepository.Register(
				typeof(global::Belsavio.Chat.DataModels.ReceivedChatMessage),
				new global::GeneratedCommon.Reflection.ComplexTypeInfo(
					typeof(global::Belsavio.Chat.DataModels.ReceivedChatMessage),
					new global::GeneratedCommon.Reflection.RecordFieldInfo[]
					{
						new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "room_id", 0, false),
						new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "user_id", 1, false),
						new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "user_name", 2, false),
						new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "data", 3, false),
						new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.ChatContent), "meta", 4, false),
						new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(long), "time", 5, true),
						new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "id", 6, true),
					},
					90978747,
					() => new global::Belsavio.Chat.DataModels.ReceivedChatMessage(),
					null));
		}

		public string RoomId { get; set; }
		public string UserId { get; set; }
		public string UserName { get; set; }
		public string Data { get; set; }
		public global::Belsavio.DataModels.ChatContent Meta { get; set; }
		public long Time { get; set; }
		public int Id { get; set; }
		
		/// <summary>
		/// Index 0 returns RoomId; otherwise this is identical to ChatLog.Get.
		/// </summary>
		object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0:
					return this.RoomId;
				case 1:
					return this.UserId;
				case 2:
					return this.UserName;
				case 3:
					return this.Data;
				case 4:
					return this.Meta;
				case 5:
					return this.Time;
				case 6:
					return this.Id;
			}

			return null;
		}

		global::GeneratedCommon.Serialization.Number
			global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 5:
					return this.Time;
				case 6:
					return this.Id;
			}

			return default(global::GeneratedCommon.Serialization.Number);
		}

		/// <summary>
		/// Follows the same cast rules as ChatLog.Set: an exact boxed long at index 5 and an exact
		/// boxed int at index 6.
		/// </summary>
		void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					this.RoomId = (string)value;
					break;
				case 1:
					this.UserId = (string)value;
					break;
				case 2:
					this.UserName = (string)value;
					break;
				case 3:
					this.Data = (string)value;
					break;
				case 4:
					this.Meta = (global::Belsavio.DataModels.ChatContent)value;
					break;
				case 5:
					this.Time = (long)value;
					break;
				case 6:
					this.Id = (int)value;
					break;
			}
		}

		void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index,
			global::GeneratedCommon.Serialization.Number value)
		{
			switch (index)
			{
				case 5:
					this.Time = (long)value;
					break;
				case 6:
					this.Id = (int)value;
					break;
			}
		}
		
		/// <summary>
		/// Converts the int Id the same way ChatLog does.
		/// </summary>
		global::WelneLio.Inventories.Identity global::WelneLio.Inventories.IIdentifiable.Id
		{
			get { return global::WelneLio.Inventories.IdentityExtensions.ToIdentity(this.Id); }
		}

		/// <summary>
		/// Propagates to Meta only if Meta is non-null at call time.
		/// </summary>
		void global::GeneratedCommon.IDependent<global::Belsavio.DataModels.SyncRepository>.SetRepository(
			global::Belsavio.DataModels.SyncRepository repository)
		{
			this._inventories = repository;
			if (this.Meta != null)
				global::GeneratedCommon.Dependency.DependentExtensions.SetRepository(this.Meta, repository);
		}

		private global::Belsavio.DataModels.MasterRepository MasterRepository
		{
			get { return this._masters; }
		}

		void global::GeneratedCommon.IDependent<global::Belsavio.DataModels.MasterRepository>.SetRepository(
			global::Belsavio.DataModels.MasterRepository repository)
		{
			this._masters = repository;
			if (this.Meta != null)
				global::GeneratedCommon.Dependency.DependentExtensions.SetRepository(this.Meta, repository);
		}
	}

	/// <summary>
	/// Authorization reply made of two strings, status and server. It has no numeric fields and no
	/// nested records, so it takes no repositories.
	/// </summary>
	public class ChatAuthorizeResult
		: global::GeneratedCommon.Reflection.IRecordAccessor,
		global::GeneratedCommon.Reflection.IRecordNumberAccessor
	{

		public ChatAuthorizeResult()
		{
		}

		public ChatAuthorizeResult(
			string status,
			string server
		)		
		{
			this.Status = status;
			this.Server = server;
		}

		/// <summary>
		/// Registers status at index 0 and server at index 1, both with false flags.
		/// </summary>
		static ChatAuthorizeResult()
		{
			global::GeneratedCommon.Reflection.TypeRepository.Register(
				typeof(global::Belsavio.Chat.DataModels.ChatAuthorizeResult),
				new global::GeneratedCommon.Reflection.ComplexTypeInfo(
					typeof(global::Belsavio.Chat.DataModels.ChatAuthorizeResult),
					new global::GeneratedCommon.Reflection.RecordFieldInfo[]
					{
						new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "status", 0, false),
						new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "server", 1, false),
					},
					-934327535,
					() => new global::Belsavio.Chat.DataModels.ChatAuthorizeResult(),
					null));
		}

		public string Status { get; set; }
		public string Server { get; set; }
		
		object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0:
					return this.Status;
				case 1:
					return this.Server;
			}

			return null;
		}

		/// <summary>
		/// Always returns the default Number, since neither field is numeric.
		/// </summary>
		global::GeneratedCommon.Serialization.Number
			global::GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
			}

			return default(global::GeneratedCommon.Serialization.Number);
		}

		/// <summary>
		/// Both indexes take strings, and any other type at index 0 or 1 throws
		/// InvalidCastException.
		/// </summary>
		void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					this.Status = (string)value;
					break;
				case 1:
					this.Server = (string)value;
					break;
			}
		}

		/// <summary>
		/// Has no numeric index, so this does nothing.
		/// </summary>
		void global::GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(int index,
			global::GeneratedCommon.Serialization.Number value)
		{
			switch (index)
			{
			}
		}
	}
}
