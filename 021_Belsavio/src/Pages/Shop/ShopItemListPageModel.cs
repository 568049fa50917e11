/*
 * Wraps the shop group model given at construction, stored in a private property.
 */
namespace Belsavio.Pages.Shop
{
    using WelneLio;
    using WelneLio.ComponentModel;

	
    public class ShopItemListPageModel
    {
        #region 通知プロパティ
        #endregion
        #region 通知メソッド
        #endregion

        #region プロパティ

        #endregion

        #region constructor

        public ShopItemListPageModel(ShopGroupModel groupModel)
        {
            GroupModel = groupModel;
        }
        private ShopGroupModel GroupModel { get; set; }
        #endregion
        #region メソッド
        #endregion
    }
}
