/*
 * Internal marker attribute with no members, declared in System.Runtime.CompilerServices.
 */
namespace System.Runtime.CompilerServices
{
	internal sealed class IsReadOnlyAttribute : Attribute
	{
		public IsReadOnlyAttribute() { }
	}
}
