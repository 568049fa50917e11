/*
 * Fetches the AssetManager stored in an asset consumer's data bag by casting the consumer to
 * IComposite.
 */
using GeneratedCommon;
using WelneLio.UI.Controls;

namespace Belsavio.ResourceModel
{
    public static class AssetConsumerExtensions
    {
        public static AssetManager GetAssetManager(this IAssetConsumer assets)
        {
            return ((IComposite)assets).GetDataBagValue<AssetManager>();
        }
    }
}
