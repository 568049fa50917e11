using Belsavio.Controls;
using Belsavio.Dialog;

namespace Belsavio.Pages.Smithy
{
    /// <summary>
    /// A page that runs the craft checks: it shows their dialogs and the capacity extension.
    /// </summary>
    public interface ICraftEquipmentDialogUser : IDialogUser, IConsumableDialogUser
    {
    }
}
