using WelneLio.UI.Controls;

namespace Belsavio.Dialog
{
    /// <summary>
    /// A view that opens field position dialogs through the FieldPositionNavigatableDialogManager in its data bag.
    /// </summary>
    public interface IFieldPositionNavigatableDialogUser : IComposite
    {
    }
}
