/*
 * Wraps a message of any type together with the sending peer's id, so a client can tell who sent
 * it. The static constructor registers each closed generic type with TypeRepository, along with a
 * factory that builds an empty instance. A serializer can then create that instance and read or
 * write its fields by index through IRecordAccessor: index 0 is peer_id and index 1 is message.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace GeneratedCommon.Rts
{
	// clientが受信するメッセージ
	public class BroadcastMessage<T> : IBroadCastMessage, IRecordAccessor
	{
		public long PeerId { get; set; }
		public T Message { get; set; }

		public BroadcastMessage()
		{
		}

		public BroadcastMessage(long peerId, T message)
		{
			PeerId = peerId;
			Message = message;
		}

		/// <summary>
		/// The non-generic interface view returns Message boxed as object, so callers can read it
		/// without knowing T.
		/// </summary>
		object IBroadCastMessage.Message { get { return Message; } }

		static BroadcastMessage()
		{
			var type = typeof(BroadcastMessage<T>);
			TypeRepository.Register(type, new ComplexTypeInfo(typeof(BroadcastMessage<T>), new RecordFieldInfo[] { new RecordFieldInfo(typeof(long), "peer_id", 0, false), new RecordFieldInfo(typeof(T), "message", 1, false), }, -361253627, () => New(), null));
		}

		static BroadcastMessage<T> New()
		{
			return new BroadcastMessage<T>();
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return PeerId;
				case 1: return Message;
			}
			// Indices other than 0 and 1 read as null, and Set ignores them.
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: PeerId = (long)value; break;
				case 1: Message = (T)value; break;
			}
		}
	}
}
