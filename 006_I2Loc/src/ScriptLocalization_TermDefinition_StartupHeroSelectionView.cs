/*
 * Defines two read-only properties whose getters pass fixed
 * TermDefinition/StartupHeroSelectionView/ keys to Get. Nothing is cached, so callers see whatever
 * the lookup returns at the time of each read.
 */
using UnityEngine;
#pragma warning disable 109
#pragma warning restore 109
#pragma warning disable 414


namespace I2.Loc
{
	public static partial class ScriptLocalization
	{
		public static class TermDefinition_StartupHeroSelectionView
		{
			public static string HeroCanBeChangedAnytimeInParenthesis
			{
				get
				{
					return Get("TermDefinition/StartupHeroSelectionView/HeroCanBeChangedAnytimeInParenthesis");
				}
			}
			public static string PleaseChooseHeroCharacter
			{
				get
				{
					return Get("TermDefinition/StartupHeroSelectionView/PleaseChooseHeroCharacter");
				}
			}
		}
	}
}
