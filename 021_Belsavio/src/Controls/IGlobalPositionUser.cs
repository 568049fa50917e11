using WelneLio.UI.Controls;

namespace Belsavio.Controls
{
    /// <summary>
    /// A view that shows field positions through the GlobalPositionManager in its data bag.
    /// </summary>
    public interface IGlobalPositionUser : IComposite
    {
    }
}
