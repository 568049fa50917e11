using System.Threading.Tasks;

namespace Belsavio.Pages.Mission
{
	/// <summary>
	/// The content of a mission tab; it is loaded before it is shown.
	/// </summary>
	public interface IMissionSelectionContentModel
	{
		Task LoadAsync();
	}
}
