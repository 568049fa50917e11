/*
 * A string form of ChatMessage: the constructor and the explicit cast unescape all three segments
 * into strings at once and keep MessageId unchanged. Deconstruct then returns the stored strings
 * without the id.
 */
using Utf8Utils.Text;

namespace ChatService
{
    public struct StringChatMessage
    {
        public string GroupId { get; }
        public string Header { get; }
        public string Message { get; }
        public long MessageId { get; }

        public StringChatMessage(ChatMessage m)
        {
            this.GroupId = m.GroupId.UnescapeToString();
            this.Header = m.Header.UnescapeToString();
            this.Message = m.Message.UnescapeToString();
            this.MessageId = m.MessageId;
        }

        public static explicit operator StringChatMessage(ChatMessage m) => new StringChatMessage(m);

        // for Easy deconstruct
        public void Deconstruct(out string groupId, out string header, out string message)
        {
            groupId = this.GroupId;
            header = this.Header;
            message = this.Message;
        }
    }
}
