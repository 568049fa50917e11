namespace Belsavio.Controls
{
	/// <summary>
	/// Texts the controls show.
	/// </summary>
	public static class Constants
	{
		/// <summary>The common message that a request broke the game's regulations.</summary>
		public static string CommonMessageRegulations => I2.Loc.ScriptLocalization.Get("CommonMessageRegulations");

		public static class UI
		{
			public static class MenuStack
			{
				/// <summary>How long a menu takes to fade in or out.</summary>
				public const float FadeTimeInSec = 0.3f;
			}
		}
	}
}
