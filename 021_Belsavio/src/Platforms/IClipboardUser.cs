using WelneLio.UI.Controls;

namespace Belsavio.Platforms
{
    /// <summary>
    /// A view that copies text through the IClipboardController in its data bag.
    /// </summary>
    public interface IClipboardUser : IComposite
    {
    }
}
