/*
 * Carries a chat id, an optional long message id and a language code as a value-type record
 * registered with TypeRepository, whose factory yields default(TranslateChatMessageRequest). Only
 * the nullable long at index 1 is exposed through the numeric accessors. Because this is a struct,
 * calling Set or SetNumber through an interface reference changes a boxed copy. The caller must
 * keep and read back that boxed object to see the change.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public struct TranslateChatMessageRequest : IRecordAccessor, IRecordNumberAccessor
    {
        public ChatId Id { get; set; }

        public long? ChatServiceMessageId { get; set; }

        public string LanguageCode { get; set; }

        public TranslateChatMessageRequest(ChatId id, long? chatServiceMessageId, string languageCode)
        {
            Id = id;
            ChatServiceMessageId = chatServiceMessageId;
            LanguageCode = languageCode;
        }

        static TranslateChatMessageRequest()
        {
            TypeRepository.Register(typeof(TranslateChatMessageRequest), new ComplexTypeInfo(typeof(TranslateChatMessageRequest), new RecordFieldInfo[] { new RecordFieldInfo(typeof(ChatId), "id", 0, false), new RecordFieldInfo(typeof(long?), "chat_service_message_id", 1, true), new RecordFieldInfo(typeof(string), "language_code", 2, false) }, 1543081635, () => default(TranslateChatMessageRequest), null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
                // A null ChatServiceMessageId boxes to a null reference, so Get returns null here
                // just as it does for an unknown index.
                case 1: return ChatServiceMessageId;
                case 2: return LanguageCode;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 1: return ChatServiceMessageId;
                default: return default;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Id = (ChatId)value; break;
                // Casting null to long? gives null, so this field can be cleared through Set.
                case 1: ChatServiceMessageId = (long?)value; break;
                case 2: LanguageCode = (string)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 1: ChatServiceMessageId = (long?)value; break;
            }
        }
    }
}
