/*
 * Carries only a field boss image id, with the quantity fixed at 1 and hidden.
 */
namespace Belsavio.Common.Thumbnail
{
    public class FieldBossThumbnailContentModel : ThumbnailContentModelBase
    {
        public FieldBossThumbnailContentModel(int imageId)
            : base(DataModels.QuantityDisplayMode.Hidden, 1) // コレクションのサイズ上、個数の表示はありえない
        {
            ImageId = imageId;
        }

        public int ImageId { get; private set; }
    }
}
