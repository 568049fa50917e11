/*
 * Wraps one message string as a value-type record with a single field at index 0, registered with
 * TypeRepository by the static constructor. There is no numeric field, so GetNumber returns the
 * default Number and SetNumber ignores writes. As with any struct, Set called through the
 * interface changes only the boxed copy that the interface refers to.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public struct TranslateChatMessageResponse : IRecordAccessor, IRecordNumberAccessor
    {
        public string Message { get; set; }

        public TranslateChatMessageResponse(string message)
        {
            Message = message;
        }

        static TranslateChatMessageResponse()
        {
            TypeRepository.Register(typeof(TranslateChatMessageResponse), new ComplexTypeInfo(typeof(TranslateChatMessageResponse), new RecordFieldInfo[] { new RecordFieldInfo(typeof(string), "message", 0, false) }, -582453410, () => default(TranslateChatMessageResponse), null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Message;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                default: return default;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // Null is stored as is, and a boxed non-string throws InvalidCastException.
                case 0: Message = (string)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            }
        }
    }
}
