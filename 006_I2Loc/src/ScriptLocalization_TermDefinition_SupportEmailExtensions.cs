/*
 * Exposes four read-only properties for the SupportEmailExtensions group. Every getter forwards a
 * fixed TermDefinition/SupportEmailExtensions/ key to Get and returns the result untouched, so any
 * placeholders in the stored text reach the caller as they are.
 */
using UnityEngine;
#pragma warning disable 109
#pragma warning restore 109
#pragma warning disable 414


namespace I2.Loc
{
	public static partial class ScriptLocalization
	{
		public static class TermDefinition_SupportEmailExtensions
		{
			public static string ApplicationNamePlayerCodeApplicationVersionResourceVersionDeviceOsFormat
			{
				get
				{
					return Get("TermDefinition/SupportEmailExtensions/ApplicationNamePlayerCodeApplicationVersionResourceVersionDeviceOsFormat");
				}
			}
			public static string NoEditRequiredForBelowFormat
			{
				get
				{
					return Get("TermDefinition/SupportEmailExtensions/NoEditRequiredForBelowFormat");
				}
			}
			public static string SendMailFormat
			{
				get
				{
					// Like its siblings, this getter does no formatting itself; callers receive
					// the raw looked-up string.
					return Get("TermDefinition/SupportEmailExtensions/SendMailFormat");
				}
			}
			public static string SupportEmailTemplate
			{
				get
				{
					return Get("TermDefinition/SupportEmailExtensions/SupportEmailTemplate");
				}
			}
		}
	}
}
