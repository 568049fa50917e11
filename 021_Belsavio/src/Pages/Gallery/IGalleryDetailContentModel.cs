using WelneLio.Inventories;

namespace Belsavio.Pages.Gallery
{
    /// <summary>
    /// The content of the gallery's detail page for one item, whatever its category.
    /// </summary>
    public interface IGalleryDetailContentModel : IIdentifiable
    {
        string Title { get; }

        System.Threading.Tasks.Task PreloadAsync(Belsavio.ResourceModel.IAssetConsumer view);
    }
}
