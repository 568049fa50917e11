using WelneLio.UI.Controls;

namespace Belsavio.ResourceModel
{
    /// <summary>
    /// A view that loads assets through the AssetManager in its data bag.
    /// </summary>
    public interface IAssetConsumer : IComposite
    {
    }
}
