/*
 * Marks a property with a name and an element type, both kept exactly as passed.
 */
using System;

namespace WelneLio
{
	[AttributeUsage(AttributeTargets.Property)]
	public class BindingCollectionAttribute : Attribute
	{
		public string Name { get; }
		public Type ElementType { get; }

		public BindingCollectionAttribute(string name, Type elemenType)
		{
			Name = name;
			ElementType = elemenType;
		}
	}
}
