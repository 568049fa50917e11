/*
 * Two fixed display presets applied after a field transition: one marks the view as focused, the
 * other marks that a teleport was used.
 */
using Belsavio.DataModels;
using Belsavio.Models;

namespace Belsavio.Pages.Field
{
	public class FieldLayoutDisplayOptionsAfterTransition
	{
		public static readonly FieldLayoutDisplayOptionsAfterTransition Focused = new FieldLayoutDisplayOptionsAfterTransition(isFocused: true, teleportUsed: false);
		public static readonly FieldLayoutDisplayOptionsAfterTransition Teleport = new FieldLayoutDisplayOptionsAfterTransition(isFocused: false, teleportUsed: true);

		/// <summary>
		/// Private, so callers use Focused or Teleport.
		/// </summary>
		private FieldLayoutDisplayOptionsAfterTransition(bool isFocused = false, bool teleportUsed = false)
		{
			IsFocused = isFocused;
			TeleportUsed = teleportUsed;
		}

		public bool IsFocused { get; }
		public bool TeleportUsed { get; }
	}
}
