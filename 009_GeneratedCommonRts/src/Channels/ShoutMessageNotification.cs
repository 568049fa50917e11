/*
 * Holds a shout message's id and free text together with an integer address, and registers itself
 * with TypeRepository so generic code can create it through the factory lambda and fill it by
 * field index. The static constructor declares three fields at indexes 0 to 2, and the
 * IRecordAccessor Get and Set switches read and write the properties at those same indexes. The
 * registration table and both switches must therefore stay in step.
 */
using System;
using GeneratedCommon.Reflection;

namespace GeneratedCommon.Rts.Channels
{
    public class ShoutMessageNotification : IEquatable<ShoutMessageNotification>, IRecordAccessor
    {
        public int Address { get; set; }

        public int? MessageId { get; set; }

        public string FreeMessage { get; set; }

        public ShoutMessageNotification() { }
        
        /// <summary>
        /// Takes the message's id and free text, keeping no reference to the message object itself.
        /// </summary>
        public ShoutMessageNotification(int address, ShoutMessage message)
        {
            this.Address = address;
            this.MessageId = message.MessageId;
            this.FreeMessage = message.FreeMessage;
        }

        static ShoutMessageNotification()
        {
            // Runs once, before the type is first used; the field types and index order listed
            // here must match Get and Set below.
            TypeRepository.Register(typeof(ShoutMessageNotification), new ComplexTypeInfo(
                typeof(ShoutMessageNotification),
                new RecordFieldInfo[]
                {
                    new RecordFieldInfo(typeof(int), "address", 0, false),
                    new RecordFieldInfo(typeof(int?), "message_id", 1, false),
                    new RecordFieldInfo(typeof(string), "free_message", 2, false)
                },
                -803548962,
                () => new ShoutMessageNotification(),
                null));
        }

        /// <summary>
        /// Compares all three fields by value, with string equality for FreeMessage; other must not
        /// be null, or the member access throws.
        /// </summary>
        public bool Equals(ShoutMessageNotification other)
        {
            return this.Address == other.Address && this.MessageId == other.MessageId && this.FreeMessage == other.FreeMessage;
        }

        public override string ToString()
        {
            return $"{Address} {MessageId} {FreeMessage}";
        }

        /// <summary>
        /// Returns the property at the registered field index, or null for any other index; Address
        /// comes back boxed.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return this.Address;
                case 1:
                    return this.MessageId;
                case 2:
                    return this.FreeMessage;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Unknown indexes are ignored; a value of the wrong type throws InvalidCastException, and
        /// null at index 0 throws NullReferenceException when unboxed to int.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    this.Address = (int)value;
                    break;
                case 1:
                    this.MessageId = (int?)value;
                    break;
                case 2:
                    this.FreeMessage = (string)value;
                    break;
            }
        }

    }
}
