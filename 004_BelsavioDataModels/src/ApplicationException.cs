/*
 * Exception that carries an application error type and an optional message code, built either from
 * an ApplicationError or from a message; the message-only constructors set the type to Logout.
 */
using System;
using System.Diagnostics;

namespace Belsavio.DataModels
{
	public class ApplicationException : Exception, IEquatable<ApplicationException>
	{
		public ApplicationErrorType Type { get; private set; }
		public int? MessageCode { get; private set; }
		public bool IsClientUnexpectedException { get; set; }

		public ApplicationException(ApplicationError error) : this(error.Type, error.Message) { MessageCode = error.MessageCode; }
		public ApplicationException(string message) : this(ApplicationErrorType.Logout, message) { }
		public ApplicationException(string message, Exception innerException) : this(ApplicationErrorType.Logout, message, innerException) { }
		public ApplicationException(ApplicationErrorType type, string message) : this(type, message, null) { }
		public ApplicationException(ApplicationErrorType type, string message, Exception innerException) : base(message, innerException) { Type = type; }

		/// <summary>
		/// Prints the message first, then the type and stack trace, and leaves out inner
		/// exceptions.
		/// </summary>
		public override string ToString() { return string.Format("{0}\n{1}, {2}", this.Message, this.Type, this.StackTrace); }

		/// <summary>
		/// Reachable only through IEquatable, and other must not be null. Two exceptions that were
		/// never thrown have null stack traces, so they can compare equal.
		/// </summary>
		bool IEquatable<ApplicationException>.Equals(ApplicationException other)
		{
			return
				this.Type == other.Type
				&& this.MessageCode == other.MessageCode
				&& this.Message == other.Message
				&& this.StackTrace == other.StackTrace;
		}
	}
}
