/*
 * Unity view for the prison screen. It shows the highest valiant level that can be captured, the
 * first capture ability bonus, and a grid of capture jobs from a PrisonPageModel. OnStart
 * subscribes to data-context swaps and to per-property notifications, then applies the current
 * model; every path ends in the Set methods. A result from a list item cancels that capture job,
 * and the dummy-valiant button opens the capture dialog. The navigator waits on AwaitRunToEnd,
 * which ends the page when the return button is clicked.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using I2.Loc;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using UnityEngine;
using UnityEngine.UI;
using Belsavio.Models;
using TaskNavigation.Behaviours;
using Belsavio.Views.Hero;
using Belsavio.Views.Thumbnail;
using WelneLio.Audio;
using TaskNavigation.Navigation;
using TaskStateMachine;

namespace Belsavio.Pages.Prison
{
    [DataContextType(typeof(PrisonPageModel))]
    public class PrisonPage : PageViewBase<MainScene>, IConsumableDialogUser, IGoldConsumptionDialogUser, IAssetConsumer
    {
        #region Properties

        [SerializeField]
        private Text _titleText;

        [SerializeField]
        private Image _maxPrisonerLevelImage;
        [SerializeField]
        private Text _maxPrisonerLabelText;
        [SerializeField]
        private Text _maxPrisonerValueText;

        [SerializeField]
        private Image _bonusAbilityImage;
        [SerializeField]
        private Text _bonusAbilityLabelText;
        [SerializeField]
        private Text _bonusAbilityValueText;

        [SerializeField]
        private Text _contentListText;

        [SerializeField]
        private VirtualizingGridListView _contentListView;

        [SerializeField]
        private CommonButton _captureDummyValiantButton;

        [SerializeField]
        private CommonButton _returnButton;

        public PrisonPageModel ViewModel
            => (PrisonPageModel)DataContext;

        #endregion

        #region Initialize/Uninitialize View

        private void OnStart()
        {
            DataContextChanged
                .Subscribe(dc =>
                {
                    // A null new model leaves the previous content on screen.
                    if (ViewModel == null) { return; }

                    SetBindingThis(ViewModel);
                    SetMaxPrisonerLevel(ViewModel?.MaxPrisonerLevel ?? 0);
                    SetAbilityDisplays(ViewModel?.AbilityDisplays);
                    SetContentModels(ViewModel?.ContentModels);
                });
            SourcePropertyChangedEvent
                .Subscribe((EventPattern<System.ComponentModel.PropertyChangedEventArgs> value) =>
                {
                    // Only these three properties redraw; other notifications from the model are
                    // ignored.
                    switch (value.EventArgs.PropertyName)
                    {
                        case nameof(ViewModel.MaxPrisonerLevel):
                            SetMaxPrisonerLevel(ViewModel?.MaxPrisonerLevel ?? 0);
                            break;
                        case nameof(ViewModel.AbilityDisplays):
                            SetAbilityDisplays(ViewModel?.AbilityDisplays);
                            break;
                        case nameof(ViewModel.ContentModels):
                            SetContentModels(ViewModel?.ContentModels);
                            break;
                    }
                });

            if (ViewModel == null) { return; }

            SetBindingThis(ViewModel);
            SetMaxPrisonerLevel(ViewModel?.MaxPrisonerLevel ?? 0);
            SetAbilityDisplays(ViewModel?.AbilityDisplays);
            SetContentModels(ViewModel?.ContentModels);
        }

        protected override void StartInternal()
        {
            // The title and button labels are fixed texts that no Set method touches, so setting
            // them after OnStart does not change what is shown.
            OnStart();

            _titleText.text = ScriptLocalization.TermDefinition_PrisonPage.Prison;
            
            _returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;

            _captureDummyValiantButton.Label = ScriptLocalization.TermDefinition_PrisonPage.DummyValiant;
        }

        private void SetBindingThis(PrisonPageModel value)
        {
            // A list-item result with a JobId starts cancelling that job without waiting for it; a
            // result without a JobId is ignored. The list is not edited here; PrisonPageModel
            // removes the entry when the job collection reports the removal.
            DataContextDisposables.Add(_contentListView.SubscribeResult<CapturedValiantContentResult>(r =>
            {
                if (r.JobId != null)
                {
                    value.CancelCapturingJobAsync(r.JobId.Value).FireAndForget();
                }
            }));

            // The dialog gets NavigationToken, and its task runs without being awaited, so the
            // button stays responsive while the dialog is open.
            DataContextDisposables.Add(_captureDummyValiantButton.Click.Subscribe((_) => this.GetConsumableDialogManager().ShowCaptureDummyValiantAsync(NavigationToken).FireAndForget()));
        }

        private void SetContentModels(CapturedValiantContentModel[] value)
        {
            // EmptyIfNull lets a null array count as empty, so null or no jobs shows the
            // no-prisoner text, and any job clears it; the list view still gets the array or null
            // as it is.
            _contentListText.text = value.EmptyIfNull().Any() ? string.Empty : ScriptLocalization.TermDefinition_PrisonPage.NoPrisonerFound;

            _contentListView.DataContext = value;
        }

        private void SetMaxPrisonerLevel(int value)
        {
            // The prison building icon is loaded again on each level update, even though the
            // building type never changes.
            _maxPrisonerLevelImage.SetBuildingIconAsync(this.GetAssetManager(), BuildingMasterType.Prison);
            _maxPrisonerLabelText.text = ScriptLocalization.TermDefinition_PrisonPage.MaxLevelOfCapturedValiant;
            _maxPrisonerValueText.text = value.ToString();
        }

        private void SetAbilityDisplays(AbilityDisplay[] value)
        {
            // Only the first ability display is shown. An empty array leaves the previous icon and
            // texts, and a null array throws in FirstOrDefault.
            var captureAbility = value.FirstOrDefault();
            if (captureAbility != null)
            {
                _bonusAbilityImage.SetAbilityCodeIconAsync(this.GetAssetManager(), captureAbility.Master.Code);
                _bonusAbilityLabelText.text = captureAbility.Name;
                _bonusAbilityValueText.text = captureAbility.FormattedValue;
            }
        }

        public Task AwaitRunToEnd(CancellationToken ct)
        {
            // The cancel sound is set before waiting, so that click plays it; the task is tied to
            // the return button's click stream and to ct.
            _returnButton.Sound = SoundEffectNames.Cancel;
            return _returnButton.Click.ToFirstTask(ct, false);
        }

        #endregion
    }
}
