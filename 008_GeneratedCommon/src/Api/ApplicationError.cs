/*
 * Holds an error response from the server: a type, a message and an optional message code. The
 * static constructor registers the field layout with TypeRepository, so that code elsewhere can
 * create instances and read or write fields by index. Index 0 is type, 1 is message and 2 is
 * message_code. Boxed values go through IRecordAccessor, and numeric values go through
 * IRecordNumberAccessor, which skips the string message at index 1.
 */
using GeneratedCommon.Drama;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
using GeneratedCommon.Serialization;
using System;

namespace GeneratedCommon.Api
{
    ///<summary>サーバーからのエラーレスポンス</summary>
    public class ApplicationError : IRecordAccessor, IRecordNumberAccessor
    {
        private ApplicationErrorType _Type;
        private string _Message;
        private int? _MessageCode;
        /// <summary>分解</summary>
        public void Deconstruct(out ApplicationErrorType type, out string message)
        {
            // Only Type and Message are deconstructed; MessageCode is left out.
            var (_type, _message) = (Type, Message);
            (type, message) = (_type, _message);
        }
        /// <summary>エラー種別</summary>
        public ApplicationErrorType Type { get => _Type; set => _Type = value; }
        /// <summary>日本語メッセージ</summary>
        public string Message { get => _Message; set => _Message = value; }
        /// <summary>外国語メッセージのID</summary>
        public int? MessageCode { get => _MessageCode; set => _MessageCode = value; }
        /// <summary>サーバーからのエラーレスポンス作成</summary>
        public ApplicationError() { }
        /// <summary>
        /// With every argument omitted, Type is 0, which is not a named ApplicationErrorType
        /// member.
        /// </summary>
        public ApplicationError(ApplicationErrorType type = default, string message = default, int? messageCode = default) => (Type, Message, MessageCode) = (type, message, messageCode);
        static ApplicationError()
        {
            // The indices given here must match the switch cases in Get, Set, GetNumber and
            // SetNumber.
            TypeRepository.Register(typeof(ApplicationError), new ComplexTypeInfo(typeof(ApplicationError), new RecordFieldInfo[] { new RecordFieldInfo(typeof(ApplicationErrorType), "type", 0, true), new RecordFieldInfo(typeof(string), "message", 1, false), new RecordFieldInfo(typeof(int?), "message_code", 2, true) }, 1396607198, () => new ApplicationError(), null));
        }
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Type;
                case 1: return Message;
                case 2: return MessageCode;
            }
            // An unknown index returns null instead of throwing.
            return null;
        }
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (int)Type;
                case 2: return MessageCode;
            }
            // Index 1 and unknown indices give default(Number).
            return default(Number);
        }
        /// <summary>
        /// Unknown indices are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Type = (ApplicationErrorType)value;
                    break;
                case 1:
                    Message = (string)value;
                    break;
                case 2:
                    // Null is accepted and clears the message code.
                    MessageCode = (int?)value;
                    break;
            }
        }
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    // The Number is converted to int before the enum cast.
                    Type = (ApplicationErrorType)(int)value;
                    break;
                case 2:
                    MessageCode = (int?)value;
                    break;
            }
        }
    }
}
