/*
 * Marks a class with a Type, kept as given in SourceType.
 */
using System;

namespace WelneLio
{
	[AttributeUsage(AttributeTargets.Class)]
	public class DataContextTypeAttribute : Attribute
	{
		public Type SourceType { get; }

		public DataContextTypeAttribute(Type type)
		{
			SourceType = type;
		}
	}
}
