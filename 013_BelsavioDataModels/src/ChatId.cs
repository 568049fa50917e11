/*
 * Identifies a chat message by a group string and an unsigned message number, with value equality,
 * ordering and hashing built from both parts. Equality, the == and != operators and GetHashCode
 * all use the same two fields, so equal ids hash alike and can serve as dictionary keys. Ordering
 * compares the group first and the message number second. The static constructor registers
 * group_id at index 0 and message_id at index 1, and the record accessors use those same indexes.
 */
using System;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class ChatId :
            IEquatable<ChatId>,
            IComparable, IComparable<ChatId>,
            IRecordAccessor, IRecordNumberAccessor
    {
        /// <summary>
        /// Uses 'is object' rather than == null because == is overloaded to call this method, and
        /// using it here would recurse. Two nulls count as equal, and null against a non-null id
        /// does not.
        /// </summary>
        private static bool Equals(ChatId a, ChatId b)
        {
            if (!(a is object)) return !(b is object);
            if (!(b is object)) return false;

            return a.MessageId == b.MessageId && a.GroupId == b.GroupId;
        }
        
        /// <summary>
        /// Example: ("a", 9) sorts before ("b", 1) because the group decides first, while ("a", 2)
        /// sorts before ("a", 5) on the message number. The group comparison is string.CompareTo,
        /// which is culture-sensitive, and a null other throws NullReferenceException.
        /// </summary>
        public int CompareTo(ChatId other)
        {
            int compare;

            compare = GroupId.CompareTo(other.GroupId);
            if (compare != 0) return compare;

            compare = MessageId.CompareTo(other.MessageId);
            if (compare != 0) return compare;

            return 0;
        }

        /// <summary>
        /// A non-ChatId argument throws InvalidCastException from the cast instead of being
        /// ordered.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((ChatId)obj);

        public bool Equals(ChatId other) => Equals(this, other);

        public override bool Equals(object obj) => Equals(this, obj as ChatId);

        /// <summary>
        /// The hash XORs both parts' hashes and is consistent with Equals because it uses exactly
        /// the fields that Equals compares.
        /// </summary>
        public override int GetHashCode() => MessageId.GetHashCode() ^ GroupId.GetHashCode();

        public static bool operator ==(ChatId a, ChatId b) => Equals(a, b);

        public static bool operator !=(ChatId a, ChatId b) => !Equals(a, b);
        
        public string GroupId { get; set; }
        
        public ulong MessageId { get; set; }

        public ChatId()
        {}

        public ChatId(string groupId, ulong messageId)
        {
            GroupId = groupId;
            MessageId = messageId;
        }

        static ChatId()
        {
            TypeRepository.Register(typeof(ChatId),
                new ComplexTypeInfo(
                    typeof(ChatId),
                    new RecordFieldInfo[]
                    {
                        new RecordFieldInfo(typeof(string), "group_id", 0, optional: false),
                        new RecordFieldInfo(typeof(ulong), "message_id", 1),
                    },
                    562621550ul, () => new ChatId()));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return GroupId;
                case 1: return MessageId;
                default: return null;
            }
        }

        /// <summary>
        /// Only the message number (index 1) has a numeric form; the group string at index 0 yields
        /// default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 1: return MessageId;
                default: return default(Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: GroupId = (string)value; break;
                case 1: MessageId = (ulong)value; break;
            }
        }
        
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 1: MessageId = (ulong)value; break;
            }
        }

        /// <summary>
        /// No message: no group and message 0.
        /// </summary>
        public static readonly ChatId Empty = new ChatId();
    }
}
