/*
 * Shows the upgrade or first-construction details of one city building and returns the player's
 * choice as a CityBuildingDialogResult. SetData(object) checks the type, then the private SetData
 * runs OnDataInitializing, pushes each model value through its binding setter, and ends with
 * OnDataInitialized, which subscribes the buttons for that data context. After that,
 * SourcePropertyChanged re-runs only the setter whose property name changed. Grade, Title and
 * RequiredSeconds read IsNew or IsMax, so those two flags are assigned first. Closing yields
 * Execute, ExecuteInstantly or Focus, or the default None set on each new data context.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Common.Job;
using Belsavio.Models;
using I2.Loc;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Belsavio.ResourceModel;
using TaskNavigation.Navigatables.Dialogs;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages.City
{
    /// <summary>
    /// The attribute and the explicit IDataContextType property both name
    /// CityBuildingUpgradeDialogModel, and SetData rejects any other source type.
    /// </summary>
    [DataContextType(typeof(CityBuildingUpgradeDialogModel))]
    public class CityBuildingUpgradeDialog : ResultDialogBase<CityBuildingDialogResult>, IComposite, ICommonSuppressibleDialogUser, IDataContextType, IAssetConsumer, IAudioConsumer, IConsumableDialogUser, Belsavio.Dialog.IDialogUser, global::IGoldConsumptionDialogUser
    {
        //
        // Fields
        //
        #region FieldsAssignedInInspector

        [SerializeField]
        private Text _titleText;
        [SerializeField]
        private CommonButton _infoButton;
        [SerializeField]
        private Image _thumbnailImage;
        [SerializeField]
        private Text _gradeText;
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
        [SerializeField]
        private List<Text> _contentHeaderTexts;
        [SerializeField]
        private List<Text> _contentListTexts;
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
        [SerializeField]
        private List<CommonButton> _footerButtons;

        #endregion
        #region FieldsInDataContext

        /// <summary>
        /// Backing store for IsMax, kept so that the Grade and RequiredSeconds setters can read the
        /// flag that was bound earlier.
        /// </summary>
        private bool _isMax;

        #endregion
        #region Properties

        Type IDataContextType.DataContextType
        {
            get { return typeof(CityBuildingUpgradeDialogModel); }
        }

        /// <summary>
        /// The three requirement list views are taken by position, so the inspector list needs at
        /// least three entries in this order: buildings or world age, consumables, resources.
        /// </summary>
        private ListView RequirementBuildingOrWorldAgeListView => _requirementListViews[0];
        private ListView RequirementConsumableListView => _requirementListViews[1];
        private ListView RequirementResourceListView => _requirementListViews[2];

        /// <summary>
        /// The footer list is also read by position: index 0 is the normal upgrade button and index
        /// 1 is the instant one.
        /// </summary>
        private CommonButton UpgradeButton => _footerButtons[0];
        private CommonButton UpgradeInstantlyButton => _footerButtons[1];

        #endregion

        //
        // Methods
        //
        #region AsyncFrameworkElement overrides

        protected override void StartInternal()
        {
            // StartInternal fills only text and sounds that do not depend on the model;
            // data-driven labels such as the upgrade button's label are set per data context in
            // OnDataInitializing.
            _originalTimeLabelText.text = ScriptLocalization.TermDefinition_CityBuildingUpgradeDialog.BaseTimeToCompletion;
            _timeLabelText.text = ScriptLocalization.TermDefinition_CityBuildingUpgradeDialog.ActualTimeToCompletion;
            _resourceLabelText.text = ScriptLocalization.TermDefinition_CityBuildingUpgradeDialog.ResourcesRequired;
            _consumableLabelText.text = ScriptLocalization.TermDefinition_Common.RequiredItem;

            // The header indexes line up with the _contentListTexts placeholders below: 0 covers
            // conditions, 1 the level-up bonus (amenities), 2 the rewards.
            _contentHeaderTexts[0].text = ScriptLocalization.TermDefinition_CityBuildingUpgradeDialog.LevelUpCondition;
            _contentHeaderTexts[1].text = ScriptLocalization.TermDefinition_Common.LevelUpBonus;
            _contentHeaderTexts[2].text = ScriptLocalization.TermDefinition_CityBuildingUpgradeDialog.LevelUpReward;

            // These are placeholders. Index 0 is shown only while IsMax is true, and indexes 1 and
            // 2 only while the amenity or reward array has no elements.
            _contentListTexts[0].text = ScriptLocalization.TermDefinition_CityBuildingUpgradeDialog.IsMaxLevel;
            _contentListTexts[1].text = ScriptLocalization.TermDefinition_Common.None;
            _contentListTexts[2].text = ScriptLocalization.TermDefinition_Common.None;

            UpgradeInstantlyButton.Label = ScriptLocalization.TermDefinition_Common.InstantCompletion;
            _closeButton.Label = ScriptLocalization.TermDefinition_Common.Close;

            UpgradeButton.Sound = SoundEffectNames.Ok;
            UpgradeInstantlyButton.Sound = SoundEffectNames.Ok;
            _closeButton.Sound = SoundEffectNames.Cancel;

            // The close subscription goes into Disposables rather than DataContextDisposables, so
            // it is made once and is not rebuilt when the data context changes.
            Disposables.Add(_closeButton.Click.Subscribe(_ => Close()));

            UpgradeButton.Name = "CityBuildingUpgradeDialogUpgradeButton";
            UpgradeInstantlyButton.Name = "CityBuildingUpgradeDialogUpgradeInstantlyButton";
        }

        private void OnDataInitializing(CityBuildingUpgradeDialogModel data)
        {
            // The same button either starts a new building or levels an existing one, and IsNew
            // picks which label it shows.
            UpgradeButton.Label = data.IsNew ?
                ScriptLocalization.TermDefinition_CityBuildingUpgradeDialog.StartBuilding :
                ScriptLocalization.TermDefinition_Common.LevelUp;

            // The job message is refreshed every second for as long as this data context is bound,
            // so the remaining time counts down without any model change.
            AddIntervalUpdateForDataContext(() => UpdateJobMessage(data), TimeSpan.FromSeconds(1), true);
        }

        private void OnDataInitialized(CityBuildingUpgradeDialogModel data)
        {
            // Resetting Result to None means a close through the close button or through the
            // model's Removed signal reports no action.
            Result = CityBuildingDialogResult.None();

            DataContextDisposables.Add(
                data.Removed.Subscribe(_ => Close()),
                UpgradeButton.Click.Subscribe(_ =>
                {
                    // The dialog closes with Execute only when CheckUpgrade yields true. A
                    // cancelled confirmation leaves it open.
                    CheckUpgrade(data).Then(t =>
                        {
                            if (t.Result)
                            {
                                Close(CityBuildingDialogResult.Execute(data.Master.Id));
                            }
                        }, this).FireAndForget();
                }),
                UpgradeInstantlyButton.Click.Subscribe(_ =>
                {
                    // The instant path asks up to two questions in sequence: the CheckUpgrade
                    // confirmation, then gold consumption for InstantlyPrice. A refusal at either
                    // step leaves the dialog open.
                    CheckUpgrade(data).OnSuccessWithTask(result =>
                        {
                            if (!result)
                            {
                                return Task.FromResult(false);
                            }
                            return this.ConfirmGoldConsumptionAsync(data.InstantlyPrice)
                                       .OnSuccess(confirm =>
                                               {
                                                   if (confirm)
                                                   {
                                                       Close(CityBuildingDialogResult.ExecuteInstantly(data.Master.Id));
                                                   }
                                               });
                        }, this)
                        .FireAndForget();
                }),
                _infoButton.Click.Subscribe(_ =>
                    TaskHelper.StartCoroutine(ShowDetailIterator(data)).FireAndForget()),
                RequirementBuildingOrWorldAgeListView.ItemClicked.Subscribe(x =>
                {
                    // Only a RequirementBuilding item is handled, and its MasterId is sent
                    // back in a Focus result so the caller can jump to that building.
                    var viewModel = x.EventArgs.Item as RequirementBuilding;
                    if (viewModel == null)
                    {
                        return;
                    }
                    Close(CityBuildingDialogResult.Focus(viewModel.MasterId));
                })
            );
        }

        [BindingProperty("IsNew")]
        public bool IsNew { private get; set; }

        [BindingProperty("IsMax")]
        public bool IsMax
        {
            private get { return _isMax; }
            set
            {
                _isMax = value;
                // Besides storing the flag, the setter shows or hides the max-level placeholder
                // text.
                _contentListTexts[0].gameObject.SetActive(value);
            }
        }

        [BindingProperty("Grade")]
        public int Grade
        {
            set
            {
                // Outside max level the label shows the level being reached. For example, Grade 4
                // shows level 5, while at max Grade 4 shows level 4 in light red.
                int level = IsMax ? value : value + 1;
                _gradeText.text = string.Format(ScriptLocalization.TermDefinition_Common.LevelFormat, level);
                _gradeText.color = IsMax ? ColorConstants.LightRed : ColorConstants.White;
            }
        }

        [BindingProperty("Name")]
        public string Title
        {
            set
            {
                // IsNew must already be set when the name arrives, because it decides between the
                // create format and the level-up format.
                if (IsNew)
                {
                    _titleText.text = string.Format(ScriptLocalization.TermDefinition_CityBuildingUpgradeDialog.CreateBuildingFormat, value);
                }
                else
                {
                    _titleText.text = string.Format(ScriptLocalization.TermDefinition_CityBuildingUpgradeDialog.LevelUpFormat, value);
                }
            }
        }

        [BindingProperty("AssetName")]
        public string AssetName
        {
            // The thumbnail is loaded through the asset manager by name, and the setter returns
            // without waiting for the image.
            set { _thumbnailImage.SetBuildingThumbnailAsync(this.GetAssetManager(), value); }
        }

        [BindingProperty("CanUpgrade")]
        public bool CanUpgrade
        {
            set { UpgradeButton.Interactable = value; }
        }

        [BindingProperty("CanUpgradeInstantly")]
        public bool CanUpgradeInstantly
        {
            set { UpgradeInstantlyButton.Interactable = value; }
        }

        [BindingProperty("Abilities")]
        public AbilityUpgradeItem[] Abilities
        {
            set { _abilityListView.DataContext = value; }
        }

        [BindingProperty("RequiredSeconds")]
        public TimeSpan RequiredSeconds
        {
            set
            {
                // At max level there is no upcoming upgrade, so the whole time group is hidden and
                // the value is not written.
                if (IsMax)
                {
                    _timeGroup.SetActive(false);
                }
                else
                {
                    _timeGroup.SetActive(true);
                    _timeValueText.text = value.Format();
                }
            }
        }

        [BindingProperty("OriginalRequiredSeconds")]
        public TimeSpan OriginalRequiredSeconds
        {
            set
            {
                // The base time is written even when IsMax has hidden the time group.
                _originalTimeValueText.text = value.Format();
            }
        }

        [BindingProperty("JobContentModel")]
        public JobContentModel JobContentModel
        {
            set
            {
                _shorteningButtons.DataContext = value;
                // The job group, with its shortening buttons, is visible only while the model
                // supplies a job, which is the same condition UpdateJobMessage uses.
                _jobGroup.SetActive(value != null);
            }
        }

        [BindingProperty("RequirementBuildingsOrWorldAge")]
        public Requirement[] RequirementBuildingsOrWorldAge
        {
            set
            {
                // The list view is shown only when the array has at least one element, and the
                // array is then handed over as the view's data context.
                RequirementBuildingOrWorldAgeListView.gameObject.SetActive(value.EmptyIfNull().Any());
                RequirementBuildingOrWorldAgeListView.DataContext = value;
            }
        }

        [BindingProperty("RequirementConsumables")]
        public RequirementConsumable[] RequirementConsumables
        {
            set
            {
                RequirementConsumableListView.gameObject.SetActive(value.EmptyIfNull().Any());
                RequirementConsumableListView.DataContext = value;
            }
        }

        [BindingProperty("RequirementResources")]
        public RequirementResourceContentModel[] RequirementResources
        {
            set
            {
                RequirementResourceListView.gameObject.SetActive(value.EmptyIfNull().Any());
                RequirementResourceListView.DataContext = value;
            }
        }

        [BindingProperty("UpgradeAmenities")]
        public UpgradeRewardContentModel[] UpgradeAmenities
        {
            set
            {
                // This inverts the list check: the "None" placeholder appears when there are no
                // amenities, and the list view still gets the empty or null value.
                _contentListTexts[1].gameObject.SetActive(!value.EmptyIfNull().Any());
                _amenityListView.DataContext = value;
            }
        }

        [BindingProperty("UpgradeRewards")]
        public UpgradeRewardContentModel[] UpgradeRewards
        {
            set
            {
                // Same rule as amenities: the reward placeholder at index 2 is shown only when
                // there are no rewards.
                _contentListTexts[2].gameObject.SetActive(!value.EmptyIfNull().Any());
                _rewardListView.DataContext = value;
            }
        }

        [BindingProperty("InstantlyPrice")]
        public long InstantlyPrice
        {
            set { _instantlyText.text = value.ToSeparateString(); }
        }

        [BindingProperty("ConstructionCount")]
        public string ConstructionCount
        {
            set
            {
            }
        }

        /// <summary>
        /// RemainderTime is taken as seconds, so 90 becomes a TimeSpan of 1:30 before Format.
        /// Without a job the text is cleared instead of left stale.
        /// </summary>
        private void UpdateJobMessage(CityBuildingUpgradeDialogModel data)
        {
            var job = data.JobContentModel;

            if (job != null)
            {
                _jobText.text = string.Format(ScriptLocalization.TermDefinition_CityBuildingUpgradeDialog.ConstructionListIsFullFormat, TimeSpan.FromSeconds(job.RemainderTime).Format());
            }
            else
            {
                _jobText.text = string.Empty;
            }
        }

        /// <summary>
        /// Opens the grade list dialog in this dialog's group and waits until it finishes. The menu
        /// result it returns is not read here.
        /// </summary>
        private IEnumerator ShowDetailIterator(CityBuildingUpgradeDialogModel viewModel)
        {
            var dialogViewModel = viewModel.GetGradeListDialogModel();
            var dialogTask = this.Group.ShowResultDialogAsync<CityBuildingGradeListDialogModel.MenuType>(dialogViewModel);
            yield return dialogTask.AsCoroutine();
        }

        private Task<bool> CheckUpgrade(CityBuildingUpgradeDialogModel viewModel)
        {
            // Only GetFamiliar asks the player to confirm. Every other validation result goes
            // ahead at once. Whether the buttons can be pressed at all depends on CanUpgrade and
            // CanUpgradeInstantly.
            switch (viewModel.Outline.ValidateUpgrading())
            {
                case Belsavio.DataModels.BuildingOutline.BuildingUpgradeVariationType.GetFamiliar:
                    var message = ScriptLocalization.TermDefinition_CityBuildingUpgradeDialog.BeginnersTeleportCannotBeUsedAfterLevelingUpThisBuilding;
                    // The confirmation result becomes the task's boolean: OK continues
                    // and Cancel stops.
                    return this.Group.ShowConfirmationMessageAsync(message, CommonDialogMode.Confirmation);
                default:
                    return Task.FromResult(true);
            }
        }

        #endregion

        #region IDataContextWithValidationType implementation

        /// <summary>
        /// A hard cast, so a DataContext of another type throws an InvalidCastException instead of
        /// returning null.
        /// </summary>
        public CityBuildingUpgradeDialogModel ViewModel
        {
            get { return (CityBuildingUpgradeDialogModel)DataContext; }
        }

        protected override void SetData(object source)
        {
            // A null source is ignored. Because the dialog is a Unity component, this == null uses
            // Unity's overloaded equality and is true once the component has been destroyed, so a
            // destroyed dialog skips binding.
            if (source == null || this == null)
            {
                return;
            }
            var data = source as CityBuildingUpgradeDialogModel;
            if (data == null)
            {
                // Any other model type is an error and not a silent no-op.
                throw new InvalidCastException(source.GetType() + " can't cast Belsavio.Pages.City.CityBuildingUpgradeDialogModel");
            }
            // The base call binds the data context first. The following call, with data typed as
            // the model, then resolves to the private overload that fills the view.
            base.SetData (data);
            SetData (data);
        }

        private void SetData(CityBuildingUpgradeDialogModel data)
        {
            // Order matters: the label and the interval update come first, IsNew and IsMax precede
            // the setters that read them, and the button subscriptions are made last in
            // OnDataInitialized.
            OnDataInitializing(data);

            IsNew = data.IsNew;
            IsMax = data.IsMax;
            Grade = data.Grade;
            Title = data.Name;
            AssetName = data.AssetName;
            CanUpgrade = data.CanUpgrade;
            CanUpgradeInstantly = data.CanUpgradeInstantly;
            Abilities = data.Abilities;
            RequiredSeconds = data.RequiredSeconds;
            OriginalRequiredSeconds = data.OriginalRequiredSeconds;
            JobContentModel = data.JobContentModel;
            RequirementBuildingsOrWorldAge = data.RequirementBuildingsOrWorldAge;
            RequirementConsumables = data.RequirementConsumables;
            RequirementResources = data.RequirementResources;
            UpgradeAmenities = data.UpgradeAmenities;
            UpgradeRewards = data.UpgradeRewards;
            InstantlyPrice = data.InstantlyPrice;
            ConstructionCount = data.ConstructionCount;

            // Subscribing after all values are applied means no button reacts until the view
            // reflects the whole model.
            OnDataInitialized(data);
        }

        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);
            var data = DataContext as CityBuildingUpgradeDialogModel;
            if (data == null)
            {
                return;
            }
        }

        protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);
            var data = DataContext as CityBuildingUpgradeDialogModel;
            if (data == null)
            {
                return;
            }
            // Each change re-applies only its own setter. A later change to IsMax alone does not
            // redraw Grade or RequiredSeconds until those properties change too.
            if (e.PropertyName == "IsNew") IsNew = data.IsNew;
            if (e.PropertyName == "IsMax") IsMax = data.IsMax;
            if (e.PropertyName == "Grade") Grade = data.Grade;
            if (e.PropertyName == "Name") Title = data.Name;
            if (e.PropertyName == "AssetName") AssetName = data.AssetName;
            if (e.PropertyName == "CanUpgrade") CanUpgrade = data.CanUpgrade;
            if (e.PropertyName == "CanUpgradeInstantly") CanUpgradeInstantly = data.CanUpgradeInstantly;
            if (e.PropertyName == "Abilities") Abilities = data.Abilities;
            if (e.PropertyName == "RequiredSeconds") RequiredSeconds = data.RequiredSeconds;
            if (e.PropertyName == "OriginalRequiredSeconds") OriginalRequiredSeconds = data.OriginalRequiredSeconds;
            if (e.PropertyName == "JobContentModel") JobContentModel = data.JobContentModel;
            if (e.PropertyName == "RequirementBuildingsOrWorldAge") RequirementBuildingsOrWorldAge = data.RequirementBuildingsOrWorldAge;
            if (e.PropertyName == "RequirementConsumables") RequirementConsumables = data.RequirementConsumables;
            if (e.PropertyName == "RequirementResources") RequirementResources = data.RequirementResources;
            if (e.PropertyName == "UpgradeAmenities") UpgradeAmenities = data.UpgradeAmenities;
            if (e.PropertyName == "UpgradeRewards") UpgradeRewards = data.UpgradeRewards;
            if (e.PropertyName == "InstantlyPrice") InstantlyPrice = data.InstantlyPrice;
            if (e.PropertyName == "ConstructionCount") ConstructionCount = data.ConstructionCount;
        }
        #endregion
    }
}
