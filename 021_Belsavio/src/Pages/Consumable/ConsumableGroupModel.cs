/*
 * Builds the models for the consumable screens from the shared game model: the inventory view
 * model, and the field group model used when leaving the inventory for the field.
 */
using GeneratedCommon.Collections;
using GeneratedCommon.Tasks;
using WelneLio.ComponentModel;
using Belsavio.DataModels;
using Belsavio.Pages.Field;

namespace Belsavio.Pages.Consumable
{
    public class ConsumableGroupModel
    {
        readonly Belsavio.Models.GameModel _game;

        public ConsumableGroupModel(Belsavio.Models.GameModel game)
        {
            _game = game;
        }

        /// <summary>
        /// This list starts filtered to the Combat group type (the first tab); the token is not used.
        /// </summary>
        internal ConsumableInventoryViewModel CreateItemConsumable(System.Threading.CancellationToken ct)
        {
            // A fresh use model is created over the game's Consumable data on each call.
            var model = new ConsumableUseModel(_game.Consumable);
            return new ConsumableInventoryViewModel(model, ConsumableGroupType.Combat);
        }

        internal Belsavio.Pages.Field.FieldGroupModel CreateFieldGroupModel(bool teleportUsed)
        {
            // A true flag passes the TeleportUsed setting to the field group; false passes null.
            return teleportUsed ?
                     new FieldGroupModel(_game, FieldGroupSetting.TeleportUsed())
                   : new FieldGroupModel(_game, null);
        }
    }
}
