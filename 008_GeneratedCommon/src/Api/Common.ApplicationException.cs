/*
 * Exception tagged with an ApplicationErrorType, convertible from an ApplicationError and back
 * again through Error.
 */
using System;

namespace GeneratedCommon.Api
{
    public class ApplicationException : Exception
    {
        public ApplicationErrorType Type { get; }

        public ApplicationException(ApplicationError error, Exception innerException = null)
            : this(error.Type, error.Message, innerException)
        {

        }

        public ApplicationException(ApplicationErrorType type, string message = null, Exception innerException = null)
            : base(message, innerException)
        {
            Type = type;
        }

        /// <summary>
        /// Creates a fresh ApplicationError on each read; when the message was null, Message
        /// returns the base Exception default text.
        /// </summary>
        public ApplicationError Error => new ApplicationError(Type, Message, null);

        public override string ToString()
        {
            return $"{Message}\n{Type}, {StackTrace}";
        }
    }
}
