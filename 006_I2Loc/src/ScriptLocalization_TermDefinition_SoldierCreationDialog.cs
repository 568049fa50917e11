/*
 * Exposes five read-only string properties for the SoldierCreationDialog group. Each getter passes
 * its own fixed TermDefinition/SoldierCreationDialog/ key to Get and returns the result unchanged.
 * Nothing is cached, so every read performs a fresh lookup.
 */
using UnityEngine;
#pragma warning disable 109
#pragma warning restore 109
#pragma warning disable 414


namespace I2.Loc
{
	public static partial class ScriptLocalization
	{
		public static partial class TermDefinition_SoldierCreationDialog
		{
			public static string ResourcesRequiredToFormat
			{
				get
				{
					return Get("TermDefinition/SoldierCreationDialog/ResourcesRequiredToFormat");
				}
			}
			public static string SoldierCreationFormat
			{
				get
				{
					return Get("TermDefinition/SoldierCreationDialog/SoldierCreationFormat");
				}
			}
			public static string SolidersConsumeMoreFoodThanFoodProductionAreYouOk
			{
				get
				{
					// The literal repeats the property name letter for letter. Respelling either
					// one alone puts them out of step, and only the literal affects the lookup.
					return Get("TermDefinition/SoldierCreationDialog/SolidersConsumeMoreFoodThanFoodProductionAreYouOk");
				}
			}
			public static string StartFormat
			{
				get
				{
					return Get("TermDefinition/SoldierCreationDialog/StartFormat");
				}
			}
			public static string TimeFormat
			{
				get
				{
					return Get("TermDefinition/SoldierCreationDialog/TimeFormat");
				}
			}
		}
	}
}
