/*
 * Shows one expedition destination, with its time, requirements, rewards, abilities and alliance
 * gifts. When the player departs, it closes with a result holding the destination master Id and
 * whether instant completion was chosen. At start it sets the localized labels, wires the close
 * button, and pushes every view model property into its widgets. This happens all together for the
 * current and each new data context, and one property at a time when the source reports that
 * property changed. Per data context, the decide and instant buttons start a coroutine, and the
 * related job's remaining-time text refreshes every second. Those subscriptions go into
 * DataContextDisposables.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.Common;
using WelneLio.ComponentModel;
using WelneLio.Input;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using Belsavio.Common.Job;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.ResourceModel;
using TaskNavigation.Navigatables.Dialogs;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Expedition
{
    [DataContextType(typeof(ExpeditionDestinationDialogModel))]
    public class ExpeditionDestinationDialog : ResultDialogBase<ExpeditionDestinationDialogResult>, ICommonSuppressibleDialogUser, IDataContextType, IAudioConsumer, IConsumableDialogUser, IGoldConsumptionDialogUser
    {
        Type IDataContextType.DataContextType { get { return typeof(ExpeditionDestinationDialogModel); } }
        public ExpeditionDestinationDialogModel ViewModel { get { return (ExpeditionDestinationDialogModel)this.DataContext; } }

        [SerializeField]
        private Text _titleText;

        [SerializeField]
        private ExpeditionDestinationIconContent _iconContent;
        [SerializeField]
        private Text _gradeText;
        [SerializeField]
        private Text _descriptionText;

        [SerializeField]
        private Text _originalTimeLabelText;
        [SerializeField]
        private Text _originalTimeValueText;
        [SerializeField]
        private Text _shortenedTimeLabelText;
        [SerializeField]
        private Text _shortenedTimeValueText;

        [SerializeField]
        private GameObject _requirementGroup;
        [SerializeField]
        private Text _requirementHeaderText;

        [SerializeField]
        private GameObject _jobGroup;
        [SerializeField]
        private Text _jobText;
        [SerializeField]
        private JobShorteningButtons _shorteningButtons;

        [SerializeField]
        private ListView _requirementResearchListView;

        [SerializeField]
        private ContentControl _periodContentControl;

        [SerializeField]
        private Text _requirementRewardPlanLabelText;
        [SerializeField]
        private ListView _requirementRewardPlanListView;

        [SerializeField]
        private Text _requirementResourceLabelText;
        [SerializeField]
        private ListView _requirementResourceListView;

        [SerializeField]
        private Text _rewardHeaderText;
        [SerializeField]
        private ListView _rewardListView;

        [SerializeField]
        private Text _abilityHeaderText;
        [SerializeField]
        private Text _abilityListText;
        [SerializeField]
        private GameObject _abilityContentGroup;
        [SerializeField]
        private Text[] _abilitySubHeaderTexts;
        [SerializeField]
        private ListView _abilityListView;

        [SerializeField]
        private Text _allianceGiftHeaderText;
        [SerializeField]
        private Text _allianceGiftDescriptionText;
        [SerializeField]
        private ListView _allianceGiftListView;

        [SerializeField]
        private CommonButton _closeButton;
        [SerializeField]
        private CommonButton _decideButton;
        [SerializeField]
        private CommonButton _instantlyButton;
        [SerializeField]
        private Text _instantlyCostText;

        void OnStart()
        {
            this.DataContextChanged.Subscribe(dc =>
            {
                // A null context returns before any setter runs, so the ternaries below always
                // read from the ViewModel.
                if (this.ViewModel == null) { return; }

                // SetBindingThis has to run for each new context, because its click and timer
                // handlers capture that particular model.
                this.SetBindingThis(ViewModel);
                this.SetInstantlyPrice(ViewModel == null ? default(long) : ViewModel.InstantlyPrice);
                this.SetRequirementResearchs(ViewModel == null ? default(Requirement[]) : ViewModel.RequirementResearchs);
                this.SetPeriodContentModel(ViewModel == null ? default(ExpeditionPeriodContentModel) : ViewModel.PeriodContentModel);
                this.SetRequirementRewardPlans(ViewModel == null ? default(Requirement[]) : ViewModel.RequirementRewardPlans);
                this.SetRequirementResources(ViewModel == null ? default(RequirementResourceContentModel[]) : ViewModel.RequirementResources);
                this.SetExpeditionRewardCollectCount(ViewModel == null ? default(Fraction<int>) : ViewModel.ExpeditionRewardCollectCount);
                this.SetExpeditionRewardContents(ViewModel == null ? default(ExpeditionRewardThumbnailContentModel[]) : ViewModel.ExpeditionRewardContents);
                this.SetAbilityContentModels(ViewModel == null ? default(ExpeditionAbilityListContentModel[]) : ViewModel.AbilityContentModels);
                this.SetCanExpedition(ViewModel == null ? default(bool) : ViewModel.CanExpedition);
                this.SetMaster(ViewModel == null ? default(ExpeditionDestinationMaster) : ViewModel.Master);
                this.SetRelatedJob(ViewModel == null ? default(JobContentModel) : ViewModel.RelatedJob);
                this.SetRequiredSeconds(ViewModel == null ? default(TimeSpan) : ViewModel.RequiredSeconds);
                this.SetOriginalRequiredSeconds(ViewModel == null ? default(TimeSpan) : ViewModel.OriginalRequiredSeconds);
                this.SetAllianceGifts(ViewModel == null ? default(RewardPlanAllianceGift[]) : ViewModel.AllianceGifts);
                this.SetHasRequirements(ViewModel == null ? default(bool) : ViewModel.HasRequirements);
            });

            // Each case must match the model's property name exactly. A name with no case is
            // ignored, and the widget keeps its old content.
            this.SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case "InstantlyPrice": this.SetInstantlyPrice(ViewModel == null ? default(long) : ViewModel.InstantlyPrice); break;
                    case "RequirementResearchs": this.SetRequirementResearchs(ViewModel == null ? default(Requirement[]) : ViewModel.RequirementResearchs); break;
                    case "PeriodContentModel": this.SetPeriodContentModel(ViewModel == null ? default(ExpeditionPeriodContentModel) : ViewModel.PeriodContentModel); break;
                    case "RequirementRewardPlans": this.SetRequirementRewardPlans(ViewModel == null ? default(Requirement[]) : ViewModel.RequirementRewardPlans); break;
                    case "RequirementResources": this.SetRequirementResources(ViewModel == null ? default(RequirementResourceContentModel[]) : ViewModel.RequirementResources); break;
                    case "ExpeditionRewardCollectCount": this.SetExpeditionRewardCollectCount(ViewModel == null ? default(Fraction<int>) : ViewModel.ExpeditionRewardCollectCount); break;
                    case "ExpeditionRewardContents": this.SetExpeditionRewardContents(ViewModel == null ? default(ExpeditionRewardThumbnailContentModel[]) : ViewModel.ExpeditionRewardContents); break;
                    case "AbilityContentModels": this.SetAbilityContentModels(ViewModel == null ? default(ExpeditionAbilityListContentModel[]) : ViewModel.AbilityContentModels); break;
                    case "CanExpedition": this.SetCanExpedition(ViewModel == null ? default(bool) : ViewModel.CanExpedition); break;
                    case "Master": this.SetMaster(ViewModel == null ? default(ExpeditionDestinationMaster) : ViewModel.Master); break;
                    case "RelatedJob": this.SetRelatedJob(ViewModel == null ? default(JobContentModel) : ViewModel.RelatedJob); break;
                    case "RequiredSeconds": this.SetRequiredSeconds(ViewModel == null ? default(TimeSpan) : ViewModel.RequiredSeconds); break;
                    case "OriginalRequiredSeconds": this.SetOriginalRequiredSeconds(ViewModel == null ? default(TimeSpan) : ViewModel.OriginalRequiredSeconds); break;
                    // InstantlyPriceSufficiency drives no widget. It is only read when the instant
                    // button is pressed, in OnDecideButtonIterator.
                    case "InstantlyPriceSufficiency": break;
                    case "AllianceGifts": this.SetAllianceGifts(ViewModel == null ? default(RewardPlanAllianceGift[]) : ViewModel.AllianceGifts); break;
                    case "HasRequirements": this.SetHasRequirements(ViewModel == null ? default(bool) : ViewModel.HasRequirements); break;
                }
            });

            // Applies the context already present at start; the two subscriptions above handle
            // later changes.
            if (this.ViewModel != null)
            {
                this.SetBindingThis(ViewModel);
                this.SetInstantlyPrice(ViewModel == null ? default(long) : ViewModel.InstantlyPrice);
                this.SetRequirementResearchs(ViewModel == null ? default(Requirement[]) : ViewModel.RequirementResearchs);
                this.SetPeriodContentModel(ViewModel == null ? default(ExpeditionPeriodContentModel) : ViewModel.PeriodContentModel);
                this.SetRequirementRewardPlans(ViewModel == null ? default(Requirement[]) : ViewModel.RequirementRewardPlans);
                this.SetRequirementResources(ViewModel == null ? default(RequirementResourceContentModel[]) : ViewModel.RequirementResources);
                this.SetExpeditionRewardCollectCount(ViewModel == null ? default(Fraction<int>) : ViewModel.ExpeditionRewardCollectCount);
                this.SetExpeditionRewardContents(ViewModel == null ? default(ExpeditionRewardThumbnailContentModel[]) : ViewModel.ExpeditionRewardContents);
                this.SetAbilityContentModels(ViewModel == null ? default(ExpeditionAbilityListContentModel[]) : ViewModel.AbilityContentModels);
                this.SetCanExpedition(ViewModel == null ? default(bool) : ViewModel.CanExpedition);
                this.SetMaster(ViewModel == null ? default(ExpeditionDestinationMaster) : ViewModel.Master);
                this.SetRelatedJob(ViewModel == null ? default(JobContentModel) : ViewModel.RelatedJob);
                this.SetRequiredSeconds(ViewModel == null ? default(TimeSpan) : ViewModel.RequiredSeconds);
                this.SetOriginalRequiredSeconds(ViewModel == null ? default(TimeSpan) : ViewModel.OriginalRequiredSeconds);
                this.SetAllianceGifts(ViewModel == null ? default(RewardPlanAllianceGift[]) : ViewModel.AllianceGifts);
                this.SetHasRequirements(ViewModel == null ? default(bool) : ViewModel.HasRequirements);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            this.OnStart();

            this._originalTimeLabelText.text = ScriptLocalization.TermDefinition_ExpeditionDestinationDialog.BasicTimeRequired;
            this._shortenedTimeLabelText.text = ScriptLocalization.TermDefinition_ExpeditionDestinationDialog.ActualTimeRequired;
            this._requirementHeaderText.text = ScriptLocalization.TermDefinition_ExpeditionDestinationDialog.Condition;
            this._requirementRewardPlanLabelText.text = ScriptLocalization.TermDefinition_ExpeditionDestinationDialog.RequiredItem;
            this._requirementResourceLabelText.text = ScriptLocalization.TermDefinition_ExpeditionDestinationDialog.RequiredResources;
            this._abilityHeaderText.text = ScriptLocalization.TermDefinition_ExpeditionCommon.ExpeditionAbilityHeader;
            this._abilityListText.text = ScriptLocalization.TermDefinition_Common.None;
            // The inspector array needs at least two elements, or these two lines throw
            // IndexOutOfRangeException.
            this._abilitySubHeaderTexts[0].text = ScriptLocalization.TermDefinition_ExpeditionCommon.CollectionCount;
            this._abilitySubHeaderTexts[1].text = ScriptLocalization.TermDefinition_Common.Details;
            this._allianceGiftHeaderText.text = ScriptLocalization.TermDefinition_ExpeditionCommon.AllianceGift;
            this._allianceGiftDescriptionText.text = ScriptLocalization.TermDefinition_ExpeditionCommon.AllianceGiftDescription;
            this._closeButton.Label = ScriptLocalization.TermDefinition_Common.Close;
            this._decideButton.Label = ScriptLocalization.TermDefinition_ExpeditionDestinationDialog.Depart;
            this._instantlyButton.Label = ScriptLocalization.TermDefinition_Common.InstantCompletion;

            // Closing here sets no Result, unlike the decide path, which assigns one before it
            // closes.
            this.Disposables.Add(this._closeButton.Click.Subscribe(() =>
            {
                this.Close();
            }));
        }

        private void SetBindingThis(ExpeditionDestinationDialogModel value)
        {
            {
                // The handler uses the model passed in at binding time, not whatever DataContext
                // holds when the click happens.
                var d = this._decideButton.Click.Subscribe(() =>
                {
                    // FireAndForget means the click handler does not wait for the coroutine, which
                    // may go on to show prompts and close the dialog later.
                    TaskHelper.StartCoroutine(this.OnDecideButtonIterator(value, false), null).FireAndForget();
                });
                this.DataContextDisposables.Add(d);
            }
            {
                var d = this._instantlyButton.Click.Subscribe(() =>
                {
                    // The same coroutine runs with isInstantly set to true, which adds the gold
                    // checks before the result is set.
                    TaskHelper.StartCoroutine(this.OnDecideButtonIterator(value, true), null).FireAndForget();
                });
                this.DataContextDisposables.Add(d);
            }
            // The job text is refreshed once per second, so the remaining time counts down while
            // the dialog is open.
            this.AddIntervalUpdateForDataContext(() =>
            {
                this.UpdateJobMessage(value);

            }, TimeSpan.FromSeconds(1d), true);
        }

        private void SetMaster(ExpeditionDestinationMaster value)
        {
            // The title, icon, grade and description all come from the one master.
            this._titleText.text = value.Name;
            this._iconContent.DataContext = new ExpeditionDestinationIconContentModel(value);
            this._gradeText.text = value.DisplayGrade.ToString();
            this._descriptionText.text = value.Description;
        }

        private void SetOriginalRequiredSeconds(TimeSpan value)
        {
            this._originalTimeValueText.text = value.Format();
        }
        private void SetRequiredSeconds(TimeSpan value)
        {
            this._shortenedTimeValueText.text = value.Format();
        }

        private void SetInstantlyPrice(long value)
        {
            this._instantlyCostText.text = value.ToSeparateString();
        }

        private void SetRelatedJob(JobContentModel value)
        {
            // The job group is hidden when there is no related job, but the shortening buttons
            // still receive the null context.
            this._jobGroup.SetActive(value != null);
            this._shorteningButtons.DataContext = value;
        }

        private void UpdateJobMessage(ExpeditionDestinationDialogModel value)
        {
            var jobContentModel = value.RelatedJob;
            if (jobContentModel != null)
            {
                // An expedition job shows the "until expedition completes" wording, and any other
                // job type shows the "until preparation completes" wording.
                var messageFormat = jobContentModel.Job.Discriminator == JobType.Expedition
                    ? ScriptLocalization.TermDefinition_ExpeditionDestinationDialog.UntilExpeditionCompletionFormat
                    : ScriptLocalization.TermDefinition_ExpeditionDestinationDialog.UntilPreparationCompletionFormat;
                // RemainderTime is read as seconds. For example, 3725 becomes 1 hour, 2 minutes
                // and 5 seconds before Format renders it.
                this._jobText.text = string.Format(messageFormat, TimeSpan.FromSeconds(jobContentModel.RemainderTime).Format());
            }
            else
            {
                this._jobText.text = string.Empty;
            }
        }

        private void SetRequirementResearchs(Requirement[] value)
        {
            // The research list is hidden when the array is null or empty, and is bound either
            // way.
            this._requirementResearchListView.gameObject.SetActive(value.EmptyIfNull().Any());
            this._requirementResearchListView.DataContext = value;
        }

        private void SetPeriodContentModel(ExpeditionPeriodContentModel value)
        {
            // The period control is shown only when a period model exists.
            this._periodContentControl.gameObject.SetActive(value != null);
            this._periodContentControl.DataContext = value;
        }

        private void SetRequirementRewardPlans(Requirement[] value)
        {
            // The item requirement list is hidden when the array is null or empty.
            this._requirementRewardPlanListView.gameObject.SetActive(value.EmptyIfNull().Any());
            this._requirementRewardPlanListView.DataContext = value;
        }

        private void SetRequirementResources(RequirementResourceContentModel[] value)
        {
            // The resource requirement list follows the same rule: hidden when the array is null
            // or empty.
            this._requirementResourceListView.gameObject.SetActive(value.EmptyIfNull().Any());
            this._requirementResourceListView.DataContext = value;
        }

        private void SetExpeditionRewardCollectCount(Fraction<int> value)
        {
            // A null fraction leaves the previous header text unchanged.
            if (value == null) { return; }

            // Top and Bottom fill placeholders {0} and {1}. For example, 3 and 5 give the text for
            // 3 of 5 rewards collected.
            this._rewardHeaderText.text = string.Format(ScriptLocalization.TermDefinition_ExpeditionDestinationDialog.CollectedRewardCountFormat, value.Top, value.Bottom);
        }
        private void SetExpeditionRewardContents(ExpeditionRewardThumbnailContentModel[] value)
        {
            this._rewardListView.DataContext = value;
        }

        private void SetAbilityContentModels(ExpeditionAbilityListContentModel[] value)
        {
            // Exactly one of the "None" text and the ability group is visible. The text shows when
            // the array is null or empty, and the group shows otherwise.
            this._abilityListText.gameObject.SetActive(!value.EmptyIfNull().Any());
            this._abilityContentGroup.gameObject.SetActive(value.EmptyIfNull().Any());
            this._abilityListView.DataContext = value;
        }

        private void SetAllianceGifts(RewardPlanAllianceGift[] value)
        {
            this._allianceGiftListView.DataContext = value;
        }

        private void SetCanExpedition(bool value)
        {
            // Both departure buttons share the single CanExpedition flag.
            this._decideButton.Interactable = value;
            this._instantlyButton.Interactable = value;
        }

        private void SetHasRequirements(bool value)
        {
            // This shows or hides the whole requirement section, independently of the visibility
            // of each list inside it.
            this._requirementGroup.SetActive(value);
        }

        private IEnumerator OnDecideButtonIterator(ExpeditionDestinationDialogModel value, bool isInstantly)
        {
            // If the player cannot afford instant completion, the coin charge prompt is shown and
            // the coroutine ends. The dialog stays open and no Result is set.
            if (isInstantly && !value.InstantlyPriceSufficiency)
            {
                yield return this.ShowConfirmChargeCoinAsync();
                yield break;
            }

            if (isInstantly)
            {
                // The player confirms spending InstantlyPrice gold. A false answer ends the
                // coroutine with the dialog still open.
                var confirmationTask = this.ConfirmGoldConsumptionAsync(value.InstantlyPrice);
                yield return confirmationTask;
                if (!confirmationTask.Result)
                {
                    yield break;
                }
            }

            // Result is assigned before Close so the caller can read it. A normal departure
            // reaches this line directly, with no price checks.
            this.Result = new ExpeditionDestinationDialogResult(value.Master.Id, isInstantly);
            this.Close();
        }
    }
}
