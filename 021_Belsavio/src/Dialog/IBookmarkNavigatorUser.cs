using WelneLio.UI.Controls;

namespace Belsavio.Dialog
{
    /// <summary>
    /// A view that opens bookmark dialogs through the BookmarkDialogManager in its data bag.
    /// </summary>
    public interface IBookmarkNavigatorUser : IComposite
    {
    }
}
