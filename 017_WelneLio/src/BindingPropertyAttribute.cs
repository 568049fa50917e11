using System;
using System.Runtime.CompilerServices;

namespace WelneLio
{
	/// <summary>
	/// Applies to properties only and stores the given name (the property's own name when none is given).
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class BindingPropertyAttribute: Attribute
	{
		public string Name { get; }

		public BindingPropertyAttribute([CallerMemberName] string name = null)
		{
			Name = name;
		}
	}
}
