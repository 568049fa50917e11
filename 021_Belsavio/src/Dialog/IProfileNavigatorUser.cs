using WelneLio.UI.Controls;

namespace Belsavio.Dialog
{
    /// <summary>
    /// A view that opens profiles through the ProfileNavigator in its data bag.
    /// </summary>
    public interface IProfileNavigatorUser : IComposite
    {
    }
}
