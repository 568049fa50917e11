/*
 * Holds the shop's shared selection state, which is an item master type and a consumable group, on
 * top of a GameModel, and filters the game's shop items by that state. The constructor starts on
 * Consumable and Combat. ShopNavigator writes GroupType when a consumable group is chosen.
 * GetShopItems returns a lazy LINQ query, so the filter reads SelectedType each time the result is
 * enumerated, not when the method is called.
 */
namespace Belsavio.Pages.Shop
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using System.Collections;

    using WelneLio;
    using WelneLio.ComponentModel;

    using Belsavio.DataModels;
    using Belsavio.Models;
    

    public class ShopGroupModel
    {
        private GameModel _game;

        #region 通知プロパティ
        #endregion
        #region 通知メソッド
        #endregion

        #region プロパティ

        #endregion

        #region constructor

        public ShopGroupModel(GameModel game)
        {
            _game = game;
            SelectedType = ItemMasterType.Consumable;
            GroupType = ConsumableGroupType.Combat;
        }
        
        /// <summary>
        /// All three accessors read _game each time, so they follow whatever the GameModel
        /// currently holds.
        /// </summary>
        private MasterRepository MasterRepository
        {
            get { return _game.Masters; }
        }
        internal ShopModel ShopModel
        {
            get { return _game.Shop; }
        }
        public SyncRepository Repository
        {
            get { return _game.Repository; }
        }
        public ItemMasterType SelectedType { get; set; }
        public ConsumableGroupType GroupType { get; set; }     

        #endregion
        #region メソッド

        public long GetCurrent(ParameterCode code)
        {
            // Any code other than Loyalty is read as ChargeCoin. For example, passing some third
            // parameter code returns the ChargeCoin increment.
            return Repository.Current.GetCurrentIncrement(code == ParameterCode.Loyalty ? ParameterCode.Loyalty : ParameterCode.ChargeCoin);
        }

        /// <summary>
        /// The Where is deferred, so changing SelectedType after this call changes what the
        /// returned sequence yields on its next enumeration.
        /// </summary>
        public IEnumerable<ShopItem> GetShopItems()
        {
          
            // Buy-and-use-only listings and items not for sale are always left out.
            return _game.Shop.AllShopItems
                .Where(x => Predicate(x) && x.ForSale && x.Info.SellingInfo.Type != SellingType.BuyAndUseOnly);                
        }

        /// <summary>
        /// The four explicitly listed types match only items of exactly that type. Any other
        /// SelectedType falls to default and rejects every item, which gives an empty list.
        /// </summary>
        private bool Predicate(ShopItem item)
        {
            switch (SelectedType)
            {
                // Consumable shows consumables together with treasure boxes.
                case ItemMasterType.Consumable:
                    if (item.ItemType != ItemMasterType.Consumable && item.ItemType != ItemMasterType.TreasureBox)
                    {
                        return false;
                    }
                    break;
                case ItemMasterType.Enhancer:
                case ItemMasterType.Equipment:
                case ItemMasterType.Material:
                case ItemMasterType.TreasureBox:
                    if (SelectedType != item.ItemType)
                    {
                        return false;
                    }
                    break;
                default:
                    return false;
            }
            return true;
        }
        #endregion
        #region Functionインターフェースの実装
        #endregion
    }
}
