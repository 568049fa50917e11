using System.Collections.Generic;
using System.Globalization;

namespace I2.Loc
{
	/// <summary>
	/// Language choice for the pages: the codes on offer, a code's display name and the switch.
	/// </summary>
	public static class I2LocalizationExtensions
	{
		/// <summary>Set once the player has picked a language.</summary>
		public static bool HasI2LanguageName { get; set; }

		public static IEnumerable<string> GetLanguageCodes() { return LocalizationManager.GetAllLanguagesCode(); }

		/// <summary>The language's own name for itself, e.g. "日本語" for "ja".</summary>
		public static string FormatFromLanguageCode( this string languageCode )
		{
			try { return CultureInfo.GetCultureInfo( languageCode ).NativeName; }
			catch( CultureNotFoundException ) { return languageCode; }
		}

		public static void ChangeCurrentLanguage( string languageCode ) { LocalizationManager.CurrentLanguageCode = languageCode; }

		/// <summary>Run as the game starts: a language picked in an earlier run (the plug-in keeps it in PlayerPrefs) counts as picked.</summary>
		public static void InitializeI2Localization( this Belsavio.Models.GameModel game ) { HasI2LanguageName = UnityEngine.PlayerPrefs.HasKey( "I2 Language" ); }
	}
}
