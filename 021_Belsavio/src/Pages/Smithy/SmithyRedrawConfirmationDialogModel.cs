/*
 * Confirmation data shown before a redraw. It holds an equipment thumbnail with disabled color
 * transitions, the coin balance before and after paying the cost, and a caution text. The caution
 * is set only when the equipment's required level is above the current level.
 */
using Belsavio.Common.Thumbnail;
using Belsavio.DataModels;
using Belsavio.Pages.Equipment;
using WelneLio.ComponentModel;

namespace Belsavio.Pages.Smithy
{
    public class SmithyRedrawConfirmationDialogModel : DisposeOnDetachingBindableBase
    {
        public Belsavio.DataModels.Equipment Equipment { get; private set; }
        public EquipmentContentModel Thumbnail { get; private set; }
        public long CurrentCoin { get; private set; }
        public long ResultCoin { get; private set; }
        public string CautionText { get; private set; }

        public SmithyRedrawConfirmationDialogModel(Belsavio.DataModels.Equipment equipment, int cost, long currentCoin, int currentValiantLevel, int currentValiantId)
        {
            Equipment = equipment;
            // The thumbnail takes its status from Equipment.GetStatus for the given valiant id.
            Thumbnail = new EquipmentContentModel(this.Equipment, Equipment.GetStatus(currentValiantId))
            {
                ColorTransition = ThumbnailContentModelBase.ColorTransitionType.Disabled,
            };
            CurrentCoin = currentCoin;
            // Not clamped: 5000 coins at cost 1200 gives 3800, but 1000 at cost 1200 gives -200.
            ResultCoin = currentCoin - cost;

            // Strictly greater: required 30 at level 30 gives no caution, while level 29 does;
            // otherwise CautionText stays null.
            if (Equipment.RequiredLevel > currentValiantLevel)
            {
                CautionText = I2.Loc.ScriptLocalization.TermDefinition_SmithyRedrawConfirmationDialog.CannotEquipBecauseYouAreBelowTheLevelRequiredToEquip;
            }
        }
    }
}
