/*
 * Pairs a chat group id string with an int message number. It registers the type so record code
 * can build it through New and reach its two fields by index: 0 for "chat_group_id" and 1 for
 * "message_id". The case numbers in Get and Set match the indices given to each RecordFieldInfo in
 * the registration.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    /// <summary>
    /// チャット機能で使用する送信者のレコードNoとメッセージのレコードNoのペア
    /// </summary>
    public class ChatGroupIdAndMessageId : IRecordAccessor
    {
        /// <summary>
        /// チャットグループのレコードNo
        /// </summary>
        public string ChatGroupId { get; set; }
        /// <summary>
        /// メッセージのレコードNo
        /// </summary>
        public int MessageId { get; set; }

        public ChatGroupIdAndMessageId()
        {
        }

        public ChatGroupIdAndMessageId(string chatGroupId, int messageId)
        {
            // Only this constructor rejects a null group id. The parameterless constructor or
            // Set(0, null) can still leave ChatGroupId null.
            if (chatGroupId == null) throw new ArgumentNullException("chatGroupId");
            ChatGroupId = chatGroupId;
            MessageId = messageId;
        }

        /// <summary>
        /// Chains to the checking constructor. Copying an instance whose ChatGroupId is null
        /// therefore throws ArgumentNullException.
        /// </summary>
        public ChatGroupIdAndMessageId(ChatGroupIdAndMessageId x) : this(x.ChatGroupId, x.MessageId)
        {
        }

        static ChatGroupIdAndMessageId()
        {
            TypeRepository.Register(typeof(ChatGroupIdAndMessageId),
                                    new ComplexTypeInfo(typeof(ChatGroupIdAndMessageId),
                                                        new[]
                                                        {
                                                            new RecordFieldInfo(typeof(string), "chat_group_id", 0),
                                                            new RecordFieldInfo(typeof(int), "message_id", 1),
                                                        },
                                                        513340673,
                                                        New,
                                                        null));
        }

        private static ChatGroupIdAndMessageId New()
        {
            return new ChatGroupIdAndMessageId();
        }

        object IRecordAccessor.Get(int index)
        {
            // Returns the property for index 0 or 1 and null for any other index. A null from
            // index 0 can therefore mean either an unknown index or an unset ChatGroupId.
            switch (index)
            {
                case 0:
                    return ChatGroupId;
                case 1:
                    return MessageId;
            }
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            // Casting null to string is allowed, so Set(0, null) stores null. A null for index 1
            // throws when it is unboxed to int. Unknown indices change nothing.
            switch (index)
            {
                case 0:
                    ChatGroupId = (string)value;
                    break;
                case 1:
                    MessageId = (int)value;
                    break;
            }
        }
    }
}
