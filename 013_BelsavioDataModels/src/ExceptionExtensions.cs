/*
 * Turns an ApplicationError into an ApplicationException, passing null through as null, and
 * flattens an exception chain into text.
 */
using System;
using System.Text;

namespace Belsavio.DataModels
{
    public static class ExceptionExtensions
    {
        public static ApplicationException ToException(this ApplicationError error) =>
            error != null ? new ApplicationException(error) : null;

        public static string GetMessageWithInternalExceptions(this Exception exception)
        {
            var sb = new StringBuilder();

            // Writes one line per exception in the chain. This is needed because
            // ApplicationException.ToString leaves out inner exceptions.
            for(var current = exception; current != null; current = current.InnerException)
            {
                sb.AppendLine(current.ToString());
            }

            return sb.ToString();
        }
    }
}
