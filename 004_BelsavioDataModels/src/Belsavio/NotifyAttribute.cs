/*
 * Declares marker attributes for classes and properties whose constructors store nothing. Because
 * of the Conditional symbol, uses of them are left out of compiled metadata unless
 * NEVER_USED_AT_RUNTIME is defined, so they matter only at source level.
 */
using System;
using System.Diagnostics;

namespace Belsavio
{
	[Conditional("NEVER_USED_AT_RUNTIME")]
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
	public sealed partial class NotifyAttribute : Attribute, NotifyAttribute.ILeadingUnderscore
	{
		public NotifyAttribute() { }
		public NotifyAttribute(NotifyCompareMethod compareMethod) { }
	}

	[Conditional("NEVER_USED_AT_RUNTIME")]
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
	public sealed class NonNotifyAttribute : Attribute
	{
		public NonNotifyAttribute() { }
	}
}
