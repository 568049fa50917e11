namespace Belsavio.Controls
{
	/// <summary>
	/// Texts the controls show.
	/// </summary>
	public static class Constants
	{
		/// <summary>The common message that a request broke the game's regulations.</summary>
		public static string CommonMessageRegulations => I2.Loc.ScriptLocalization.Get("CommonMessageRegulations");
	}
}
