using WelneLio.UI.Controls;

namespace Belsavio.Controls
{
    /// <summary>
    /// A view that shows the sort dialog.
    /// </summary>
    public interface ISortDialogUser : Belsavio.Dialog.IDialogUser
    {
    }
}
