/*
 * Carries the hero skin template whose image id the unlock thumbnail shows, with quantity fixed at
 * 1 and hidden.
 */
namespace Belsavio.Common.Thumbnail
{
    public class HeroSkinUnlockThumbnailContentModel : ThumbnailContentModelBase
    {
        public HeroSkinUnlockThumbnailContentModel( DataModels.IValiantTemplate master )
            : base(DataModels.QuantityDisplayMode.Hidden, 1) // コレクションのサイズ上、個数の表示はありえない
        {
                Master = master;
        }

        public DataModels.IValiantTemplate Master { get; private set; }
    }
}
