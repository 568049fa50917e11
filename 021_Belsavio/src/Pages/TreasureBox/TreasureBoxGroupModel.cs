/*
 * Gives the chest pages access to the game's inventory. It builds the inventory view model for the
 * chest list and passes chest-open requests on to the inventory. It reads _game.Inventory fresh on
 * every access and does not keep a copy.
 */
using Belsavio.DataModels;
using Belsavio.Models;
using System.Threading.Tasks;
using Belsavio.Common.Thumbnail;
using Belsavio.Dialog;
using WelneLio.Inventories;
using TaskStateMachine;
using UniRx;
using UnityEngine;

namespace Belsavio.Pages.TreasureBox
{
    public class TreasureBoxGroupModel
    {
        private readonly GameModel _game;

        public TreasureBoxGroupModel(GameModel game)
        {
            _game = game;
        }


        private InventoryModel InventoryModel
        {
            get
            {
                return _game.Inventory;
            }
        }


        internal TreasureBoxInventoryViewModel CreateTreasureBoxInventoryViewModel()
        {
            return new TreasureBoxInventoryViewModel(InventoryModel);
        }

        /// <summary>
        /// Passes the id straight to InventoryModel.OpenTreasureBoxAsync. The returned task gives
        /// the reward plans from opening that chest.
        /// </summary>
        internal Task<RewardPlan[]> OpenTreasureBoxAsync(
            int treasureId)
        {
            return InventoryModel.OpenTreasureBoxAsync(treasureId);
        }
    }
}
