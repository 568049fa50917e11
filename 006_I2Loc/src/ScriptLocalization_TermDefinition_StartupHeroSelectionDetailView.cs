/*
 * Offers two read-only properties for the StartupHeroSelectionDetailView group; each getter passes
 * its full term path to Get and returns the lookup result on every read.
 */
using UnityEngine;
#pragma warning disable 109
#pragma warning restore 109
#pragma warning disable 414


namespace I2.Loc
{
	public static partial class ScriptLocalization
	{
		public static class TermDefinition_StartupHeroSelectionDetailView
		{
			public static string CharacterVoiceFormat
			{
				get
				{
					return Get("TermDefinition/StartupHeroSelectionDetailView/CharacterVoiceFormat");
				}
			}
			public static string Summon
			{
				get
				{
					return Get("TermDefinition/StartupHeroSelectionDetailView/Summon");
				}
			}
		}
	}
}
