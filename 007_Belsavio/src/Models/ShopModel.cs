/*
 * Keeps one array of purchasable items for each item category, built from master data, and
 * forwards purchases to the shop API. The arrays are rebuilt on login and again each time the
 * login model reports that the masters were reloaded, so readers see the latest master data. The
 * category properties index the dictionary directly, so reading one before OnLoggedIn has run
 * throws KeyNotFoundException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using WelneLio.Inventories;
using Belsavio.DataModels;

namespace Belsavio.Models {
    public class ShopModel : ChildModelBase {
        /// <summary>
        /// Maps each of the five categories filled below to a materialized array;
        /// InvalidateShopItems replaces the entries and never mutates the arrays in place.
        /// </summary>
        Dictionary<ItemMasterType, IEnumerable<ShopItem>> _shopItems =
            new Dictionary<ItemMasterType, IEnumerable<ShopItem>>();

        INotifyItemChangedInventory<Consumable> Consumables => Parent.Repository.Consumables;
        INotifyItemChangedInventory<Enhancer> Enhancers => Parent.Repository.Enhancers;
        INotifyItemChangedInventory<Equipment> Equipments => Parent.Repository.Equipments;
        INotifyItemChangedInventory<Material> Materials => Parent.Repository.Materials;
        INotifyItemChangedInventory<TreasureBox> TreasureBoxes => Parent.Repository.TreasureBoxes;
        IShopApi Api => Parent.Api;

        public Task BuyShopItemAsync(int shopItemMasterId, ItemMasterType type, ParameterCode parameterCode,
            int quantity) => Api.BuyShopItemAsync(shopItemMasterId, type, parameterCode, quantity);

        protected override void OnLoggedIn(GetLoginDataResponse loginData)
        {
            InvalidateShopItems();
            // The reload subscription goes into Disposables so it is disposed along with the
            // model's other disposables.
            Disposables.Add(Parent.Login.MasterReloaded.Subscribe(_ => InvalidateShopItems()));
        }

        void InvalidateShopItems() {
            // Only masters flagged ForSale become items, and ToArray takes a snapshot so later
            // reads don't filter the masters again.
            _shopItems[ItemMasterType.Consumable] = Parent.Masters.Consumables.Where(x => x.Info.ForSale)
                .Select(x => ToShopItem(x)).ToArray();

            _shopItems[ItemMasterType.Enhancer] = Parent.Masters.Enhancers.Where(x => x.Info.ForSale)
                .Select(x => ToShopItem(x)).ToArray();

            _shopItems[ItemMasterType.Equipment] = Parent.Masters.Equipments.Where(x => x.Info.ForSale)
                .Select(x => ToShopItem(x)).ToArray();

            _shopItems[ItemMasterType.Material] = Parent.Masters.Materials.Where(x => x.Info.ForSale)
                .Select(x => ToShopItem(x)).ToArray();

            _shopItems[ItemMasterType.TreasureBox] = Parent.Masters.TreasureBoxs.Where(x => x.Info.ForSale)
                .Select(x => ToShopItem(x)).ToArray();
        }

        ShopItem ToShopItem(IItemMaster x) => new ShopItem(x, Parent.Repository);

        /// <summary>
        /// Concatenates the category arrays in dictionary enumeration order, and is empty until the
        /// first login fills the dictionary.
        /// </summary>
        public IEnumerable<ShopItem> AllShopItems => _shopItems.Values.SelectMany(x => x);

        public IEnumerable<ShopItem> ConsumableShopItems => _shopItems[ItemMasterType.Consumable];

        public IEnumerable<ShopItem> EnhancerShopItems => _shopItems[ItemMasterType.Enhancer];

        public IEnumerable<ShopItem> EquipmentShopItems => _shopItems[ItemMasterType.Equipment];

        public IEnumerable<ShopItem> MaterialShopItems => _shopItems[ItemMasterType.Material];

        public IEnumerable<ShopItem> TreasureBoxShopItems => _shopItems[ItemMasterType.TreasureBox];
    }
}
