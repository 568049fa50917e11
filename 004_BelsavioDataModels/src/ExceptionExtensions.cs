/*
 * Turns an ApplicationError into an exception, mapping null to null, and flattens an exception
 * chain into text.
 */
using System;
using System.Text;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public static class ExceptionExtensions
	{
		public static ApplicationException ToException(this ApplicationError error) { return error == null ? null : new ApplicationException(error); }

		public static string GetMessageWithInternalExceptions(this Exception exception)
		{
			var builder = new StringBuilder();
			// Walks the InnerException chain from the outermost exception inward, writing one
			// ToString per line.
			for (var i = exception; i != null; i = i.InnerException)
			{
				builder.AppendLine(i.ToString());
			}
			return builder.ToString();
		}
	}
}
