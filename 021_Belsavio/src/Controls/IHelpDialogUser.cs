using WelneLio.UI.Controls;

namespace Belsavio.Controls
{
    /// <summary>
    /// A view that shows help through the HelpDialogManager in its data bag.
    /// </summary>
    public interface IHelpDialogUser : IComposite
    {
    }
}
