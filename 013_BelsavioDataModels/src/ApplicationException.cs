/*
 * Carries an error category and an optional message code on top of a normal exception.
 * Constructors that take no type default to ApplicationErrorType.Logout, and only the constructor
 * taking an ApplicationError sets MessageCode.
 */
using System;

namespace Belsavio.DataModels
{
	public class ApplicationException : Exception, IEquatable<ApplicationException>
	{
		public ApplicationErrorType Type { get; }
		public int? MessageCode { get; }

		public bool IsClientUnexpectedException { get; set; }
		
		public ApplicationException(ApplicationError error)
			: this(error.Type, error.Message)
		{
			this.MessageCode = error.MessageCode;
		}
		public ApplicationException(string message)
			: this(ApplicationErrorType.Logout, message) { }
		public ApplicationException(string message, Exception innerException)
			: this(ApplicationErrorType.Logout, message, innerException) { }
		
		public ApplicationException(ApplicationErrorType type, string message)
			: this(type, message, null) { }
		public ApplicationException(ApplicationErrorType type, string message, Exception innerException)
			: base(message, innerException)
		{
			this.Type = type;
		}

		public override string ToString()
		{
			// Prints the message, the type and the stack trace, but not the inner exceptions.
			return $"{ Message }\n{ Type }, { StackTrace }";
		}
		
		/// <summary>
		/// Reachable only through IEquatable, so object.Equals keeps reference equality. StackTrace
		/// is null before an exception is thrown, so two unthrown instances with the same data
		/// compare equal.
		/// </summary>
		bool IEquatable<ApplicationException>.Equals(ApplicationException other)
		{
			return this.Type == other.Type && this.MessageCode == other.MessageCode && this.Message == other.Message && this.StackTrace == other.StackTrace;
		}
	}
}
