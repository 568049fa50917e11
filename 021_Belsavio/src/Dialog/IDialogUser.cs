using WelneLio.UI.Controls;

namespace Belsavio.Dialog
{
    /// <summary>
    /// A view that shows dialogs in the DialogGroup of its data bag or of the current page.
    /// </summary>
    public interface IDialogUser : IComposite
    {
    }
}
