/*
 * Groups ten read-only properties under one nested static class, each forwarding a fixed
 * TermDefinition/SoldierDetailDialog/ key to Get and returning its result directly. Because the
 * class is nested in ScriptLocalization, the unqualified Get calls reach a static Get visible from
 * that outer class. No value is stored between reads, so each access repeats the lookup.
 */
using UnityEngine;
#pragma warning disable 109
#pragma warning restore 109
#pragma warning disable 414


namespace I2.Loc
{
	public static partial class ScriptLocalization
	{
		public static class TermDefinition_SoldierDetailDialog
		{
			public static string AttackPower
			{
				get
				{
					return Get("TermDefinition/SoldierDetailDialog/AttackPower");
				}
			}
			public static string DefensePower
			{
				get
				{
					return Get("TermDefinition/SoldierDetailDialog/DefensePower");
				}
			}
			public static string Life
			{
				get
				{
					// This key differs from TermDefinition/TermExtensions/Life, so the two Life
					// properties are separate terms that can carry different text.
					return Get("TermDefinition/SoldierDetailDialog/Life");
				}
			}
			public static string MarchSpeed
			{
				get
				{
					return Get("TermDefinition/SoldierDetailDialog/MarchSpeed");
				}
			}
			public static string PerHourInHtmlTagFormat
			{
				get
				{
					return Get("TermDefinition/SoldierDetailDialog/PerHourInHtmlTagFormat");
				}
			}
			public static string SoliderDeletionFormat
			{
				get
				{
					return Get("TermDefinition/SoldierDetailDialog/SoliderDeletionFormat");
				}
			}
			public static string TotalBonus
			{
				get
				{
					return Get("TermDefinition/SoldierDetailDialog/TotalBonus");
				}
			}
			public static string TransportationPower
			{
				get
				{
					return Get("TermDefinition/SoldierDetailDialog/TransportationPower");
				}
			}
			public static string Type
			{
				get
				{
					return Get("TermDefinition/SoldierDetailDialog/Type");
				}
			}
			public static string WillAreYouOkFormat
			{
				get
				{
					return Get("TermDefinition/SoldierDetailDialog/WillAreYouOkFormat");
				}
			}
		}
	}
}
