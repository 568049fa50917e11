/*
 * Identifies a chat message by a group id and a message id, giving it value equality, ordering and
 * indexed field access for the record system.
 */
using GeneratedCommon.Reflection;
using System;

namespace Belsavio.DataModels
{
    public class ChatId :
        IEquatable<ChatId>,
        IComparable,
        IComparable<ChatId>,
        IRecordAccessor
    {
        /// <summary>
        /// Casting to object avoids calling the overloaded == from inside itself; two nulls are
        /// equal and a null never equals a non-null id.
        /// </summary>
        static bool Equals(ChatId a, ChatId b)
        {
            if ((object)a == null) { return (object)b == null; }
            if ((object)b == null) { return false; }

            return a.MessageId == b.MessageId
                && a.GroupId == b.GroupId;
        }

        public int CompareTo(ChatId other)
        {
            // Orders by group first, then by message id: ("a", 5) sorts before ("b", 1), and ("a",
            // 2) before ("a", 5). Both other and GroupId must be non-null.
            var result = GroupId.CompareTo(other.GroupId);
            if (result == 0)
            {
                return MessageId.CompareTo(other.MessageId);
            }
            return result;
        }

        public int CompareTo(object obj)
        {
            // An object that is not a ChatId makes the cast throw.
            return CompareTo((ChatId)obj);
        }

        public bool Equals(ChatId other)
        {
            return Equals(this, other);
        }

        public override bool Equals(object obj)
        {
            return Equals(this, obj as ChatId);
        }

        public override int GetHashCode()
        {
            // Combines the same two fields that Equals compares, so equal ids always hash alike.
            return MessageId ^ GroupId.GetHashCode();
        }

        public static bool operator ==(ChatId a, ChatId b)
        {
            return Equals(a, b);
        }

        public static bool operator !=(ChatId a, ChatId b)
        {
            return !Equals(a, b);
        }

        public string GroupId { get; set; }
        public int MessageId { get; set; }

        public ChatId()
        {
        }

        public ChatId(string groupId, int messageId)
        {
            GroupId = groupId;
            MessageId = messageId;
        }

        public ChatId(ChatId x)
            : this(x.GroupId, x.MessageId)
        {
        }

        static ChatId()
        {
            // Index 0 is the group id and 1 the message id, matching Get and Set.
            TypeRepository.Register(typeof(ChatId), new ComplexTypeInfo(typeof(ChatId), new[]
            {
                new RecordFieldInfo(typeof(string), "group_id", 0),
                new RecordFieldInfo(typeof(int), "message_id", 1),
            }, -1848802549, New, null));
        }

        private static ChatId New()
        {
            return new ChatId();
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return GroupId;
                // MessageId is returned boxed as an int.
                case 1: return MessageId;
            }
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: GroupId = (string)value; break;
                // Unboxing needs a boxed int here; null or another numeric type throws.
                case 1: MessageId = (int)value; break;
            }
        }
    }
}
