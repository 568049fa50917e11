using WelneLio.UI.Controls;

namespace Belsavio.Controls
{
    /// <summary>
    /// A view that shows dialogs the player may choose to hide, through the CommonSuppressibleDialogManager in its data bag.
    /// </summary>
    public interface ICommonSuppressibleDialogUser : Belsavio.Dialog.IDialogUser
    {
    }
}
