/*
 * Holds one read-only property whose getter passes its full term path to Get. The path ends in a
 * segment identical to the property name, so the two must change together to stay aligned.
 */
using UnityEngine;
#pragma warning disable 109
#pragma warning restore 109
#pragma warning disable 414


namespace I2.Loc
{
	public static partial class ScriptLocalization
	{
		public static class TermDefinition_StartupPreloadView
		{
			public static string ThisMightTakeSomeTimeDependingOnNetworkConditionPleasePlayAtPlaceWhereNetworkConditionIsGood
			{
				get
				{
					return Get("TermDefinition/StartupPreloadView/ThisMightTakeSomeTimeDependingOnNetworkConditionPleasePlayAtPlaceWhereNetworkConditionIsGood");
				}
			}
		}
	}
}
