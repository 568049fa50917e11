/*
 * Supplies two read-only properties whose getters each hand a fixed
 * TermDefinition/SoldierForDefensePage/ key to the enclosing class's Get and return the result
 * without storing it.
 */
using UnityEngine;
#pragma warning disable 109
#pragma warning restore 109
#pragma warning disable 414


namespace I2.Loc
{
	public static partial class ScriptLocalization
	{
		public static class TermDefinition_SoldierForDefensePage
		{
			public static string CreateDefensiveWeapon
			{
				get
				{
					return Get("TermDefinition/SoldierForDefensePage/CreateDefensiveWeapon");
				}
			}
			public static string WeaponCount
			{
				get
				{
					return Get("TermDefinition/SoldierForDefensePage/WeaponCount");
				}
			}
		}
	}
}
