/*
 * Empty subclass placing the library's vertical layout group in this namespace.
 */
namespace Namespace {
	public class VirtualizingVerticalLayoutGroup : WelneLio.UI.Controls.VirtualizingVerticalLayoutGroup
	{
	}
}
