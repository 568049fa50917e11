/*
 * Provides one read-only property that forwards the key TermDefinition/SoldierPage/TrainSoldier to
 * Get and returns its result on each read.
 */
using UnityEngine;
#pragma warning disable 109
#pragma warning restore 109
#pragma warning disable 414


namespace I2.Loc
{
	public static partial class ScriptLocalization
	{
		public static class TermDefinition_SoldierPage
		{
			public static string TrainSoldier
			{
				get
				{
					return Get("TermDefinition/SoldierPage/TrainSoldier");
				}
			}
		}
	}
}
