namespace Belsavio
{
	public sealed partial class NotifyAttribute
	{
		/// <summary>
		/// Marks that the notifying properties keep their values in fields named with a leading underscore.
		/// </summary>
		public interface ILeadingUnderscore { }
	}
}
