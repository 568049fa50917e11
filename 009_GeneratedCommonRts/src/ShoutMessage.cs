/*
 * A shout carries either a numeric message id or free text: each constructor sets one of them and
 * leaves the other null. It registers with TypeRepository with message_id at index 0 and
 * free_message at index 1.
 */
using GeneratedCommon.Api;
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace GeneratedCommon.Rts
{
	public class ShoutMessage : IRecordAccessor
	{
		public int? MessageId { get; set; }
		public string FreeMessage { get; set; }

		public ShoutMessage()
		{
		}

		public ShoutMessage(int messageId)
		{
			MessageId = messageId;
		}

		public ShoutMessage(string freeMessage)
		{
			FreeMessage = freeMessage;
		}

		static ShoutMessage()
		{
			TypeRepository.Register(typeof(ShoutMessage), new ComplexTypeInfo(typeof(ShoutMessage), new RecordFieldInfo[] { new RecordFieldInfo(typeof(int?), "message_id", 0, false), new RecordFieldInfo(typeof(string), "free_message", 1, false), }, -570317100, () => new ShoutMessage(), null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return MessageId;
				case 1: return FreeMessage;
			}
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				// Casting to int? accepts null, so setting null clears the id.
				case 0: MessageId = (int?)value; break;
				case 1: FreeMessage = (string)value; break;
			}
		}
	}
}
