/*
 * Keeps the sent list's empty-state text in step. The no-rally message shows when the list is
 * empty and is cleared otherwise.
 */
using System.Linq;

namespace Belsavio.Pages.AllianceOperation
{
    public class AllianceOperationSentRallyAttackPageModel : AllianceOperationRallyAttackPageModel
    {
        public AllianceOperationSentRallyAttackPageModel(AllianceOperationGroupModel groupModel)
            : base(groupModel, true)
        {
            // Needed when binding adds nothing, since no change event then sets the text.
            UpdateContentText();
        }

        protected override void OnRallyAttacksItemChanged()
        {
            base.OnRallyAttacksItemChanged();
            UpdateContentText();
        }

        private void UpdateContentText()
        {
            ContentText = RallyAttacks.EmptyIfNull().Any() ? string.Empty : I2.Loc.ScriptLocalization.TermDefinition_AllianceOperationRallyAttackPageModel.NoRallyAttack;
        }
    }
}
