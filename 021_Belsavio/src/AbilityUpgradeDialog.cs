/*
 * Shows the upgrade details of one ability tree node from an AbilityUpgradeDialogModel and lets
 * the user start the upgrade either normally or instantly. When the dialog starts, OnStart pushes
 * every model property into the UI through the Set methods in three places: whenever the data
 * context changes, whenever the model raises a property change with a matching name, and once at
 * start if a model is already present. SetBindingThis hooks the button clicks to the current
 * model, and these subscriptions live in a SerialDisposable, so binding a new model drops the old
 * ones. An upgrade runs as a coroutine wrapped in a Task: the instant path checks for enough
 * currency and asks the user to confirm the gold cost before it calls the model, and the dialog
 * then plays a sound and closes with the matching result. SetIsMax must run before
 * SetRequiredSeconds because the latter reads the cached _isMax flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using I2.Loc;
using Belsavio.Common.Job;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.Models;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.UI.Controls;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio
{
    [DataContextType(typeof(AbilityUpgradeDialogModel))]
    public class AbilityUpgradeDialog :
            ResultDialogBase<AbilityUpgradeDialogResult>, IComposite, ICommonSuppressibleDialogUser,
            IDataContextType, IAssetConsumer, IAudioConsumer, IConsumableDialogUser, IDialogUser, IGoldConsumptionDialogUser
    {
        [SerializeField]
        private Text _titleText;

        [SerializeField]
        private CommonButton _infoButton;

        [SerializeField]
        private ContentControl _nodeContent;

        [SerializeField]
        private Text _descriptionText;

        [SerializeField]
        private ListView _abilityListView;

        [SerializeField]
        private GameObject _timeGroup;

        [SerializeField]
        private Text _originalTimeLabelText;

        [SerializeField]
        private Text _originalTimeValueText;

        [SerializeField]
        private Text _timeLabelText;

        [SerializeField]
        private Text _timeValueText;

        [SerializeField]
        private GameObject _jobGroup;

        [SerializeField]
        private Text _jobText;

        [SerializeField]
        private JobShorteningButtons _shorteningButtons;

        /// <summary>
        /// Three headers assigned by index in StartInternal: 0 is the level-up condition, 1 is the
        /// level-up bonus and 2 is the level-up reward.
        /// </summary>
        [SerializeField]
        private List<Text> _contentHeaderTexts;

        /// <summary>
        /// Index 0 is the "level is max" notice shown by SetIsMax; indices 1 and 2 are the "None"
        /// placeholders shown when the amenity or reward list is empty.
        /// </summary>
        [SerializeField]
        private List<Text> _contentListTexts;

        /// <summary>
        /// Index 0 is read as the research requirements, 1 as the consumables and 2 as the
        /// resources, through the accessor properties below.
        /// </summary>
        [SerializeField]
        private List<ListView> _requirementListViews;

        [SerializeField]
        private ListView _amenityListView;

        [SerializeField]
        private ListView _rewardListView;

        [SerializeField]
        private Text _resourceLabelText;

        [SerializeField]
        private Text _consumableLabelText;

        [SerializeField]
        private Text _instantlyText;

        [SerializeField]
        private CommonButton _closeButton;

        /// <summary>
        /// Index 0 is the normal upgrade button and index 1 is the instant upgrade button, read
        /// through UpgradeButton and UpgradeInstantlyButton.
        /// </summary>
        [SerializeField]
        private List<CommonButton> _footerButtons;

        /// <summary>
        /// Cached by SetIsMax and read by SetRequiredSeconds to decide whether the time group is
        /// shown at all.
        /// </summary>
        private bool _isMax;

        /// <summary>
        /// Holds the click subscriptions of the currently bound model; assigning a new Disposable
        /// in SetBindingThis disposes the previous set, and OnStart adds this holder to Disposables
        /// so it is released with the dialog.
        /// </summary>
        private readonly SerialDisposable _bindingSubscriptions = new SerialDisposable();

        Type IDataContextType.DataContextType
        {
            get
            {
                return typeof(AbilityUpgradeDialogModel);
            }
        }

        /// <summary>
        /// Casts DataContext, so it returns null when no context is set and throws
        /// InvalidCastException if the context is some other type.
        /// </summary>
        public AbilityUpgradeDialogModel ViewModel
        {
            get
            {
                return (AbilityUpgradeDialogModel)DataContext;
            }
        }

        /// <summary>
        /// Called from StartInternal, so the subscriptions and the first UI fill happen only once
        /// the dialog has started.
        /// </summary>
        private void OnStart()
        {
            this.Disposables.Add(_bindingSubscriptions);
            // A null context returns early, which leaves the previous model's UI, interval update
            // and click bindings in place.
            this.DataContextChanged.Subscribe(
                    dc =>
                    {
                        if (this.ViewModel == null)
                        {
                            return;
                        }
                        // Bindings are set up first so the buttons point at the new model before
                        // its state is displayed; SetIsMax comes before SetRequiredSeconds so the
                        // time group sees the new max flag.
                        this.SetBindingThis(this.ViewModel);
                        this.SetContentModel(this.ViewModel == null ? null : this.ViewModel.ContentModel);
                        this.SetIsMax(this.ViewModel == null ? false : this.ViewModel.IsMax);
                        this.SetRequiredSeconds(this.ViewModel == null ? default(TimeSpan) : this.ViewModel.RequiredSeconds);
                        this.SetOriginalRequiredSeconds(this.ViewModel == null ? default(TimeSpan) : this.ViewModel.OriginalRequiredSeconds);
                        this.SetAbilities(this.ViewModel == null ? null : this.ViewModel.Abilities);
                        this.SetRequirementResearches(this.ViewModel == null ? null : this.ViewModel.RequirementResearches);
                        this.SetRequirementConsumables(this.ViewModel == null ? null : this.ViewModel.RequirementConsumables);
                        this.SetRequirementResources(this.ViewModel == null ? null : this.ViewModel.RequirementResources);
                        this.SetUpgradeAmenities(this.ViewModel == null ? null : this.ViewModel.UpgradeAmenities);
                        this.SetUpgradeRewards(this.ViewModel == null ? null : this.ViewModel.UpgradeRewards);
                        this.SetCanUpgrade(this.ViewModel == null ? false : this.ViewModel.CanUpgrade);
                        this.SetCanUpgradeInstantly(this.ViewModel == null ? false : this.ViewModel.CanUpgradeInstantly);
                        this.SetJobContentModel(this.ViewModel == null ? null : this.ViewModel.JobContentModel);
                        this.SetInstantlyPrice(this.ViewModel == null ? 0 : this.ViewModel.InstantlyPrice);
                        this.SetDescription(this.ViewModel == null ? null : this.ViewModel.Description);
                    });
            // Refreshes only the UI piece whose property changed; names not listed here are
            // ignored.
            this.SourcePropertyChangedEvent.Subscribe(
                    value =>
                    {
                        switch(value.EventArgs.PropertyName)
                        {
                            case "ContentModel":
                                this.SetContentModel(this.ViewModel == null ? null : this.ViewModel.ContentModel);
                                break;
                            // Title is only read in SetBindingThis, so a later title change does
                            // not update the header.
                            case "Title":
                                break;
                            // Only the max notice and the flag change here; the time group keeps
                            // its visibility until RequiredSeconds is pushed again.
                            case "IsMax":
                                this.SetIsMax(this.ViewModel == null ? false : this.ViewModel.IsMax);
                                break;
                            case "RequiredSeconds":
                                this.SetRequiredSeconds(this.ViewModel == null ? default(TimeSpan) : this.ViewModel.RequiredSeconds);
                                break;
                            case "OriginalRequiredSeconds":
                                this.SetOriginalRequiredSeconds(this.ViewModel == null ? default(TimeSpan) : this.ViewModel.OriginalRequiredSeconds);
                                break;
                            case "IsAndNode":
                                break;
                            case "Abilities":
                                this.SetAbilities(this.ViewModel == null ? null : this.ViewModel.Abilities);
                                break;
                            case "RequirementResearches":
                                this.SetRequirementResearches(this.ViewModel == null ? null : this.ViewModel.RequirementResearches);
                                break;
                            case "RequirementConsumables":
                                this.SetRequirementConsumables(this.ViewModel == null ? null : this.ViewModel.RequirementConsumables);
                                break;
                            case "RequirementResources":
                                this.SetRequirementResources(this.ViewModel == null ? null : this.ViewModel.RequirementResources);
                                break;
                            case "UpgradeAmenities":
                                this.SetUpgradeAmenities(this.ViewModel == null ? null : this.ViewModel.UpgradeAmenities);
                                break;
                            case "UpgradeRewards":
                                this.SetUpgradeRewards(this.ViewModel == null ? null : this.ViewModel.UpgradeRewards);
                                break;
                            case "CanUpgrade":
                                this.SetCanUpgrade(this.ViewModel == null ? false : this.ViewModel.CanUpgrade);
                                break;
                            case "CanUpgradeInstantly":
                                this.SetCanUpgradeInstantly(this.ViewModel == null ? false : this.ViewModel.CanUpgradeInstantly);
                                break;
                            case "JobContentModel":
                                this.SetJobContentModel(this.ViewModel == null ? null : this.ViewModel.JobContentModel);
                                break;
                            // InstantlyPriceSufficiency needs no UI update because
                            // UpgradeResearchIterator reads it from the model at click time.
                            case "InstantlyPriceSufficiency":
                                break;
                            case "InstantlyPrice":
                                this.SetInstantlyPrice(this.ViewModel == null ? 0 : this.ViewModel.InstantlyPrice);
                                break;
                            case "Description":
                                this.SetDescription(this.ViewModel == null ? null : this.ViewModel.Description);
                                break;
                        }
                    });
            // Covers a model that was assigned before the dialog started, since DataContextChanged
            // would not fire for it again.
            if (this.ViewModel != null)
            {
                this.SetBindingThis(this.ViewModel);
                this.SetContentModel(this.ViewModel == null ? null : this.ViewModel.ContentModel);
                this.SetIsMax(this.ViewModel == null ? false : this.ViewModel.IsMax);
                this.SetRequiredSeconds(this.ViewModel == null ? default(TimeSpan) : this.ViewModel.RequiredSeconds);
                this.SetOriginalRequiredSeconds(this.ViewModel == null ? default(TimeSpan) : this.ViewModel.OriginalRequiredSeconds);
                this.SetAbilities(this.ViewModel == null ? null : this.ViewModel.Abilities);
                this.SetRequirementResearches(this.ViewModel == null ? null : this.ViewModel.RequirementResearches);
                this.SetRequirementConsumables(this.ViewModel == null ? null : this.ViewModel.RequirementConsumables);
                this.SetRequirementResources(this.ViewModel == null ? null : this.ViewModel.RequirementResources);
                this.SetUpgradeAmenities(this.ViewModel == null ? null : this.ViewModel.UpgradeAmenities);
                this.SetUpgradeRewards(this.ViewModel == null ? null : this.ViewModel.UpgradeRewards);
                this.SetCanUpgrade(this.ViewModel == null ? false : this.ViewModel.CanUpgrade);
                this.SetCanUpgradeInstantly(this.ViewModel == null ? false : this.ViewModel.CanUpgradeInstantly);
                this.SetJobContentModel(this.ViewModel == null ? null : this.ViewModel.JobContentModel);
                this.SetInstantlyPrice(this.ViewModel == null ? 0 : this.ViewModel.InstantlyPrice);
                this.SetDescription(this.ViewModel == null ? null : this.ViewModel.Description);
            }
        }

        /// <summary>
        /// These accessors require at least three requirement list views and two footer buttons to
        /// be assigned in the inspector; fewer entries throw ArgumentOutOfRangeException on first
        /// use.
        /// </summary>
        private ListView RequirementResearchListView
        {
            get
            {
                return _requirementListViews[0];
            }
        }

        private ListView RequirementConsumableListView
        {
            get
            {
                return _requirementListViews[1];
            }
        }

        private ListView RequirementResourceListView
        {
            get
            {
                return _requirementListViews[2];
            }
        }

        private CommonButton UpgradeButton
        {
            get
            {
                return _footerButtons[0];
            }
        }

        private CommonButton UpgradeInstantlyButton
        {
            get
            {
                return _footerButtons[1];
            }
        }

        /// <summary>
        /// OnStart runs before the localized labels are written, and the initial Result of None is
        /// set last.
        /// </summary>
        protected override void StartInternal()
        {
            OnStart();
            _originalTimeLabelText.text = ScriptLocalization.TermDefinition_AbilityUpgradeDialog.BasicTimeRequired;
            _timeLabelText.text = ScriptLocalization.TermDefinition_AbilityUpgradeDialog.ActualTimeRequired;
            _resourceLabelText.text = ScriptLocalization.TermDefinition_AbilityUpgradeDialog.RequiredResource;
            _consumableLabelText.text = ScriptLocalization.TermDefinition_Common.RequiredItem;
            _contentHeaderTexts[0].text = ScriptLocalization.TermDefinition_AbilityUpgradeDialog.LevelUpCondition;
            _contentHeaderTexts[1].text = ScriptLocalization.TermDefinition_Common.LevelUpBonus;
            _contentHeaderTexts[2].text = ScriptLocalization.TermDefinition_AbilityUpgradeDialog.LevelUpReward;
            _contentListTexts[0].text = ScriptLocalization.TermDefinition_AbilityUpgradeDialog.LevelIsMax;
            _contentListTexts[1].text = ScriptLocalization.TermDefinition_Common.None;
            _contentListTexts[2].text = ScriptLocalization.TermDefinition_Common.None;
            UpgradeButton.Label = ScriptLocalization.TermDefinition_AbilityUpgradeDialog.StartResearch;
            UpgradeInstantlyButton.Label = ScriptLocalization.TermDefinition_Common.InstantCompletion;
            _closeButton.Label = ScriptLocalization.TermDefinition_Common.Close;
            UpgradeButton.Sound = SoundEffectNames.Ok;
            UpgradeInstantlyButton.Sound = SoundEffectNames.Ok;
            _closeButton.Sound = SoundEffectNames.Cancel;
            // Fixed object names set on the two footer buttons.
            UpgradeButton.Name = "UpgradeButton";
            UpgradeInstantlyButton.Name = "UpgradeInstantlyButton";
            Result = AbilityUpgradeDialogResult.None;
        }

        /// <summary>
        /// Runs once per non-null model. The click lambdas capture value, so the upgrade buttons
        /// act on the model that was current when they were bound, while the info button writes
        /// IsDetail on whatever ViewModel is current at click time.
        /// </summary>
        private void SetBindingThis(AbilityUpgradeDialogModel value)
        {
            _titleText.text = value.Title;
            // Every second, refreshes the remaining-time text of a running job for this model.
            this.AddIntervalUpdateForDataContext(() => this.UpdateJobMessage(value), TimeSpan.FromSeconds(1), true);
            var bindings = new CompositeDisposable();
            _bindingSubscriptions.Disposable = bindings;
            bindings.Add(UpgradeButton.Click.Subscribe(_ => this.UpgradeResearch(value, false).FireAndForget()));
            bindings.Add(UpgradeInstantlyButton.Click.Subscribe(_ => this.UpgradeResearch(value, true).FireAndForget()));
            bindings.Add(_closeButton.Click.Subscribe(_ => this.Close()));
            // Clicking any required research closes the dialog with PageBack rather than starting
            // an upgrade.
            bindings.Add(RequirementResearchListView.ItemClicked.Subscribe(x => this.Close(AbilityUpgradeDialogResult.PageBack)));
            bindings.Add(_infoButton.Click.Subscribe(v => this.ViewModel.IsDetail = true));
        }
        private void SetContentModel(AbilityTreeNodeContentModel value)
        {
            // Hands the node model to the embedded content control, which renders it on its own.
            _nodeContent.DataContext = value;
        }
        private void SetIsMax(bool value)
        {
            _isMax = value;
            // The "level is max" notice is visible exactly when the model reports the maximum
            // level.
            _contentListTexts[0].gameObject.SetActive(value);
        }
        private void SetCanUpgrade(bool value)
        {
            UpgradeButton.Interactable = value;
        }
        private void SetCanUpgradeInstantly(bool value)
        {
            UpgradeInstantlyButton.Interactable = value;
        }
        private void SetDescription(string value)
        {
            _descriptionText.text = value;
        }
        private void SetAbilities(AbilityUpgradeItem[] value)
        {
            _abilityListView.DataContext = value;
        }
        /// <summary>
        /// At max level the whole time group is hidden and the value is ignored; otherwise the
        /// group is shown with the value formatted by Format.
        /// </summary>
        private void SetRequiredSeconds(TimeSpan value)
        {
            if (_isMax == true)
            {
                _timeGroup.SetActive(false);
            }
            else
            {
                _timeGroup.SetActive(true);
                _timeValueText.text = value.Format();
            }
        }
        private void SetOriginalRequiredSeconds(TimeSpan value)
        {
            _originalTimeValueText.text = value.Format();
        }
        /// <summary>
        /// The job group is visible only while a job model exists, and the shortening buttons get
        /// the same model, so null also clears them.
        /// </summary>
        private void SetJobContentModel(JobContentModel value)
        {
            _jobGroup.SetActive(value != null);
            _shorteningButtons.DataContext = value;
        }
        /// <summary>
        /// Each requirement list is shown only when it has entries; EmptyIfNull makes a null array
        /// count as empty, so null hides the list rather than throwing.
        /// </summary>
        private void SetRequirementResearches(Requirement[] value)
        {
            RequirementResearchListView.gameObject.SetActive(value.EmptyIfNull().Any());
            RequirementResearchListView.DataContext = value;
        }
        private void SetRequirementConsumables(RequirementConsumable[] value)
        {
            RequirementConsumableListView.gameObject.SetActive(value.EmptyIfNull().Any());
            RequirementConsumableListView.DataContext = value;
        }
        private void SetRequirementResources(RequirementResourceContentModel[] value)
        {
            RequirementResourceListView.gameObject.SetActive(value.EmptyIfNull().Any());
            RequirementResourceListView.DataContext = value;
        }
        /// <summary>
        /// Works the other way round from the requirement lists: an empty or null array shows the
        /// "None" placeholder, and any entry hides it. For example, an empty array gives Any() as
        /// false, and "== false" turns that into true, so the placeholder becomes active.
        /// </summary>
        private void SetUpgradeAmenities(UpgradeRewardContentModel[] value)
        {
            _contentListTexts[1].gameObject.SetActive(value.EmptyIfNull().Any() == false);
            _amenityListView.DataContext = value;
        }
        private void SetUpgradeRewards(UpgradeRewardContentModel[] value)
        {
            _contentListTexts[2].gameObject.SetActive(value.EmptyIfNull().Any() == false);
            _rewardListView.DataContext = value;
        }
        /// <summary>
        /// Shows the instant completion price as text produced by ToSeparateString.
        /// </summary>
        private void SetInstantlyPrice(long value)
        {
            _instantlyText.text = value.ToSeparateString();
        }
        /// <summary>
        /// Called every second by the interval update. RemainderTime is read as seconds, so a value
        /// of 90 becomes a TimeSpan of 1 minute 30 seconds before Format and the localized template
        /// turn it into the message. With no job the text is cleared.
        /// </summary>
        private void UpdateJobMessage(AbilityUpgradeDialogModel data)
        {
            var jobContentModel = data.JobContentModel;
            if(jobContentModel != null) {
                _jobText.text = string.Format(
                        ScriptLocalization.TermDefinition_AbilityUpgradeDialog.UntilAbilityUpgradeCompletionFormat,
                        TimeSpan.FromSeconds(jobContentModel.RemainderTime).Format());
            }
            else {
                _jobText.text = string.Empty;
            }
        }
        /// <summary>
        /// Wraps the coroutine as a Task so the click handlers can start it with FireAndForget.
        /// </summary>
        private Task UpgradeResearch(AbilityUpgradeDialogModel model, bool instantly)
        {
            return TaskHelper.StartCoroutine(this.UpgradeResearchIterator(model, instantly));
        }
        /// <summary>
        /// The normal path goes straight to the model call. The instant path stops without
        /// upgrading in two cases: when the model reports too little currency, it shows the charge
        /// prompt instead, and when the gold confirmation does not return true.
        /// </summary>
        private IEnumerator UpgradeResearchIterator(AbilityUpgradeDialogModel model, bool instantly)
        {
            if(instantly == true)
            {
                if (model.InstantlyPriceSufficiency == false)
                {
                    yield return this.ShowConfirmChargeCoinAsync();
                    yield break;
                }
                var confirmationTask = this.ConfirmGoldConsumptionAsync(model.InstantlyPrice);
                yield return confirmationTask;
                if (confirmationTask.Result != true)
                {
                    yield break;
                }
            }
            // Waits for the model's upgrade before playing the sound and closing, so the dialog
            // stays open while that call is pending.
            yield return model.UpgradeResearch(instantly);
            this.Play(SoundEffectNames.StartResearch, WelneLio.Audio.EnsembleMode.Exclusive);
            // The result tells the caller which path was taken: UpgradeInstantly for the instant
            // button and Upgrade for the normal one.
            this.Close(instantly ? AbilityUpgradeDialogResult.UpgradeInstantly : AbilityUpgradeDialogResult.Upgrade);
        }
    }
}
