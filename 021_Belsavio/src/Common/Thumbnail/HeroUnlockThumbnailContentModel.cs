/*
 * Carries the hero template master whose default template's image id the unlock thumbnail shows,
 * with quantity fixed at 1 and hidden.
 */
namespace Belsavio.Common.Thumbnail
{
    public class HeroUnlockThumbnailContentModel : ThumbnailContentModelBase
    {
        public HeroUnlockThumbnailContentModel( Belsavio.DataModels.ValiantTemplateMaster master )
            : base(DataModels.QuantityDisplayMode.Hidden, 1) // コレクションのサイズ上、個数の表示はありえない
        {
            Master = master;
        }

        public Belsavio.DataModels.ValiantTemplateMaster Master { get; private set; }
    }
}
