/*
 * Keeps the received list's empty-state text in step. The not-attacked message shows when there
 * are no rallies and is cleared otherwise.
 */
using System.Linq;

namespace Belsavio.Pages.AllianceOperation
{
    public class AllianceOperationReceivedRallyAttackPageModel : AllianceOperationRallyAttackPageModel
    {
        public AllianceOperationReceivedRallyAttackPageModel(AllianceOperationGroupModel groupModel)
            : base(groupModel, false)
        {
            // Covers the case where binding adds nothing, so no change event ever sets the text.
            UpdateContentText();
        }

        protected override void OnRallyAttacksItemChanged()
        {
            base.OnRallyAttacksItemChanged();
            UpdateContentText();
        }

        private void UpdateContentText()
        {
            ContentText = RallyAttacks.EmptyIfNull().Any() ? string.Empty : I2.Loc.ScriptLocalization.TermDefinition_AllianceOperationRallyAttackPageModel.NotRallyAttacked;
        }
    }
}
