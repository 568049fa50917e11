/*
 * Represents startup progress that carries a maintenance message.
 */
using System;

namespace Belsavio.Models.Login.Progress
{
	public class Maintenance : StartupProgress
	{
		public readonly string Message;

		/// <summary>
		/// Internal, so only code in this assembly can create instances.
		/// </summary>
		internal Maintenance(string message)
		{
			Message = message;
		}
	}
}
