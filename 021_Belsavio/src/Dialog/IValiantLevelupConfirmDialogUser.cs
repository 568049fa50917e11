using WelneLio.UI.Controls;

namespace Belsavio.Dialog
{
    /// <summary>
    /// A view that shows the valiant level-up confirmation through the ValiantLevelupConfirmDialogManager in its data bag.
    /// </summary>
    public interface IValiantLevelupConfirmDialogUser : IComposite
    {
    }
}
