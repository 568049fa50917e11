/*
 * View model for the candidate dialog. It asks the SmithyModel for the candidates of one equipment
 * master id and wraps each result in an AbilityContentModel. It then sets the array through a
 * notifying property, which the dialog listens to by name. ShowAndHide shows this model as a modal
 * dialog on a given group.
 */
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.Models;
using WelneLio.ComponentModel;

namespace Belsavio.Pages.Smithy
{
    public class SmithyInstanceAbilityCandidateListDialogModel : DisposeOnDetachingBindableBase
    {
        /// <summary>
        /// Built once and reused; its name is the string the dialog switches on.
        /// </summary>
        private static readonly PropertyChangedEventArgs InstanceAbilitieCandidatesProperty = new PropertyChangedEventArgs("InstanceAbilitieCandidates");
        /// <summary>
        /// Backing fields sit in a struct held in a field, so SetProperty can take a ref straight
        /// to the member.
        /// </summary>
        private NotifyRecord _value;
        private int _equipmentMasterId;

        public SmithyInstanceAbilityCandidateListDialogModel(SmithyModel smithyModel, int equipmentMasterId)
        {
            _smithyModel = smithyModel;
            _equipmentMasterId = equipmentMasterId;
        }

        public AbilityContentModel[] InstanceAbilitieCandidates
        {
            get
            {
                return this._value.InstanceAbilitieCandidates;
            }
            set
            {
                this.SetProperty(ref this._value.InstanceAbilitieCandidates, value, InstanceAbilitieCandidatesProperty);
            }
        }
        private SmithyModel _smithyModel { get; set; }

        public Task LoadAsync()
        {
            // The property is set only inside the OnSuccess callback; until then it stays null.
            return this._smithyModel.GetInstanceAbilityCandidatesAsync(_equipmentMasterId).OnSuccess(candidates =>
            {
                // For example, three candidates from the smithy become a three-element array, in
                // their original order.
                InstanceAbilitieCandidates = candidates.Select(x => new AbilityContentModel(x)).ToIndexedArray();
            });
        }
        private struct NotifyRecord
        {
            public AbilityContentModel[] InstanceAbilitieCandidates;
        }

        /// <summary>
        /// Shows the candidate list dialog, modal, on the group until it closes.
        /// </summary>
        public Task ShowAndHide(TaskNavigation.Navigatables.Dialogs.DialogGroup group)
        {
            // The returned task comes from ShowModalDialogAsync on the group.
            return group.ShowModalDialogAsync(this);
        }
    }
}
