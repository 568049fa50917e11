/*
 * Holds one read-only property that looks up the term
 * TermDefinition/StartupNavigator/YouNeedToAcceptTermsInOrderToPlay through Get each time it is
 * read.
 */
using UnityEngine;
#pragma warning disable 109
#pragma warning restore 109
#pragma warning disable 414


namespace I2.Loc
{
	public static partial class ScriptLocalization
	{
		public static class TermDefinition_StartupNavigator
		{
			public static string YouNeedToAcceptTermsInOrderToPlay
			{
				get
				{
					return Get("TermDefinition/StartupNavigator/YouNeedToAcceptTermsInOrderToPlay");
				}
			}
		}
	}
}
