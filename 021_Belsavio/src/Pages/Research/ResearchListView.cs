/*
 * Declares an internal ListView subtype that adds no members of its own.
 */
using WelneLio.UI.Controls;

namespace Belsavio.Pages.Research
{
	internal class ResearchListView : ListView
	{
	}
}
