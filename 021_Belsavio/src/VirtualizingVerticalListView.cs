/*
 * Empty subclass placing the library's virtualizing vertical list view here.
 */
namespace Belsavio {
	public class VirtualizingVerticalListView : WelneLio.UI.Controls.VirtualizingVerticalListView
	{
	}
}
