using System;

namespace WelneLio
{
	/// <summary>
	/// Applies to properties only and stores the given name.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class BindingPropertyAttribute: Attribute
	{
		public string Name { get; }

		public BindingPropertyAttribute(string name)
		{
			Name = name;
		}
	}
}
