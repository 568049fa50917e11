/*
 * Collects seven read-only properties for the StartupTitleView group, each returning the result of
 * Get for the key TermDefinition/StartupTitleView/ followed by the property name. The getters hold
 * no state and do not depend on one another, so they can be read in any order and as often as
 * needed.
 */
using UnityEngine;
#pragma warning disable 109
#pragma warning restore 109
#pragma warning disable 414


namespace I2.Loc
{
	public static partial class ScriptLocalization
	{
		public static class TermDefinition_StartupTitleView
		{
			public static string Account
			{
				get
				{
					return Get("TermDefinition/StartupTitleView/Account");
				}
			}
			public static string CacheClear
			{
				get
				{
					return Get("TermDefinition/StartupTitleView/CacheClear");
				}
			}
			public static string FacebookLogin
			{
				get
				{
					return Get("TermDefinition/StartupTitleView/FacebookLogin");
				}
			}
			public static string LanguageSettings
			{
				get
				{
					return Get("TermDefinition/StartupTitleView/LanguageSettings");
				}
			}
			public static string OfficialSite
			{
				get
				{
					return Get("TermDefinition/StartupTitleView/OfficialSite");
				}
			}
			public static string PlayerCodeFormat
			{
				get
				{
					// Only this literal reaches Get; the property name plays no part in the
					// lookup.
					return Get("TermDefinition/StartupTitleView/PlayerCodeFormat");
				}
			}
			public static string WouldYouLikeToDeleteCacheThatIsStoredInTheDevice
			{
				get
				{
					return Get("TermDefinition/StartupTitleView/WouldYouLikeToDeleteCacheThatIsStoredInTheDevice");
				}
			}
		}
	}
}
