/*
 * Wraps the shop group model given at construction, kept in a private property. The class has no
 * other members.
 */
namespace Belsavio.Pages.Shop
{
    using WelneLio;
    using WelneLio.ComponentModel;

    using Belsavio.DataModels;
    using Belsavio.Models;
	
    public class ShopPageModel
    {
        #region 通知プロパティ
        #endregion
        #region 通知メソッド
        #endregion

        #region プロパティ

        #endregion

        #region constructor

        public ShopPageModel(ShopGroupModel groupModel)
        {
            GroupModel = groupModel;
        }
        private ShopGroupModel GroupModel { get; set; }
        #endregion
        #region メソッド
        #endregion
    }
}
