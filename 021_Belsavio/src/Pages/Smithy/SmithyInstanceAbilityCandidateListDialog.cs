/*
 * Dialog view that shows a model's list of candidate abilities. Initialization first awaits the
 * model's load, then start-up wires the model to the view: the candidate array goes straight into
 * the list view as its data context. The array is pushed again whenever the data context changes
 * or the model reports the candidates property changed. The close button closes the dialog.
 */
using System;
using System.Collections;
using System.Threading;
using WelneLio;
using WelneLio.UI.Controls;
using TaskNavigation.Navigatables.Dialogs;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Smithy
{
    /// <summary>
    /// The attribute and the explicit interface property below both report the same model type, so
    /// they must be changed together.
    /// </summary>
    [DataContextType(typeof(SmithyInstanceAbilityCandidateListDialogModel))]
    public class SmithyInstanceAbilityCandidateListDialog : DialogBase, IDataContextType
    {
        [SerializeField]
        private Text _titleText;
        [SerializeField]
        private Text _valueLabelText;
        [SerializeField]
        private ListView _abilityContentListView;
        [SerializeField]
        private CommonButton _closeButton;

        Type IDataContextType.DataContextType { get { return typeof(SmithyInstanceAbilityCandidateListDialogModel); } }

        public SmithyInstanceAbilityCandidateListDialogModel ViewModel
        {
            get { return (SmithyInstanceAbilityCandidateListDialogModel)DataContext; }
        }

        private void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                // A null context returns early, so the list view keeps whatever array it was last
                // given.
                if (ViewModel == null)
                {
                    return;
                }
                SetInstanceAbilitieCandidates(ViewModel?.InstanceAbilitieCandidates);
            });
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    // This string must match the name in the model's cached
                    // PropertyChangedEventArgs; any other property name is ignored.
                    case "InstanceAbilitieCandidates":
                        SetInstanceAbilitieCandidates(ViewModel?.InstanceAbilitieCandidates);
                        break;
                }
            });
            // Pushes the current array right away, so the list shows what initialization loaded
            // without waiting for a change event.
            if (ViewModel != null)
            {
                SetInstanceAbilitieCandidates(ViewModel?.InstanceAbilitieCandidates);
            }
        }

        protected override IEnumerator InitializeIterator(CancellationToken ct)
        {
            // ViewModel is used without a null check, so the data context must already be set when
            // initialization runs.
            yield return ViewModel.LoadAsync();
        }

        protected override void StartInternal()
        {
            // The bindings are made before the labels and button are set, and after the load in
            // InitializeIterator.
            OnStart();
            _titleText.text = I2.Loc.ScriptLocalization.TermDefinition_SmithyInstanceAbilityCandidateListDialog.AwakenAbilityCandidate;
            _valueLabelText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.IncreaseAmount;
            _closeButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Close;
            _closeButton.Sound = SoundEffectNames.Cancel;

            Disposables.Add(_closeButton.Click.Subscribe(_ =>
            {
                this.Close();
            }));
        }

        private void SetInstanceAbilitieCandidates(AbilityContentModel[] value)
        {
            // The array itself, or null, becomes the list view's data context.
            _abilityContentListView.DataContext = value;
        }
    }
}
