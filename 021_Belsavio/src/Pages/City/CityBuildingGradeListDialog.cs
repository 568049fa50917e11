/*
 * Dialog view for one city building. It shows the building's name, thumbnail, description, level,
 * abilities, per-level bonus lists, construction count and any running job, and it returns a
 * MenuType result when closed. Values come from a CityBuildingGradeListDialogModel in two ways:
 * SetData pushes every property once when the data is assigned, and SourcePropertyChanged copies a
 * single property when the model announces it by name. Each value goes through a setter-only
 * binding property that writes to the widgets directly. The delete button opens a yes/no
 * confirmation and, on yes, closes the dialog with MenuType.Delete as its result; the view itself
 * deletes nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using TaskNavigation; using TaskNavigation.Navigatables;
using TaskNavigation.Navigatables.Dialogs;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using Belsavio.DataModels;
using Belsavio.Models;
using WelneLio.Inventories;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;
using Belsavio.ResourceModel;
using WelneLio.ComponentModel;


namespace Belsavio.Pages.City
{
    [DataContextType(typeof(CityBuildingGradeListDialogModel))]
    public class CityBuildingGradeListDialog : ResultDialogBase<CityBuildingGradeListDialogModel.MenuType>, IComposite, IDataContextType, IAssetConsumer
    {
        [SerializeField]
        private Text _titleText;

        [SerializeField]
        private Image _thumbnailImage;

        [SerializeField]
        private Text _descriptionText;

        [SerializeField]
        private Text _gradeText;

        [SerializeField]
        private CommonButton _deleteButton;

        [SerializeField]
        private ListView _abilityListView;

        [SerializeField]
        private Image _buildingIconImage;

        [SerializeField]
        private Text _constructionLabelText;

        [SerializeField]
        private Text _constructionValueText;

        [SerializeField]
        private List<Text> _headerTexts;

        [SerializeField]
        private List<Text> _labelTexts;

        [SerializeField]
        private GameObject _jobGroup;

        [SerializeField]
        private ContentControl _jobContent;

        [SerializeField]
        private ListView _gradedAbilityListView;

        [SerializeField]
        private GameObject _gradedAmenityGroup;

        [SerializeField]
        private ListView _gradedAmenityListView;

        [SerializeField]
        private CommonButton _closeButton;

        /// <summary>
        /// Building name kept from the Title setter so that the delete confirmation text can repeat
        /// it.
        /// </summary>
        private string _name;

        /// <summary>
        /// Backing value of IsMax. The Grade setter reads it to pick the level text colour, so it
        /// has to be set before Grade.
        /// </summary>
        private bool _isMax;

        Type IDataContextType.DataContextType
        {
            get { return typeof(CityBuildingGradeListDialogModel); }
        }

        /// <summary>
        /// Fills the fixed localised captions and wires the two buttons, adding each subscription
        /// to Disposables. Header 0 is not set here, because the JobContentModel setter chooses it
        /// from the running job.
        /// </summary>
        protected override void StartInternal()
        {
            _headerTexts[1].text = ScriptLocalization.TermDefinition_Common.Level;
            _headerTexts[2].text = ScriptLocalization.TermDefinition_Common.LevelUpBonus;

            _labelTexts[0].text = ScriptLocalization.TermDefinition_Common.Level;
            _labelTexts[1].text = ScriptLocalization.TermDefinition_Common.Contents;
            _labelTexts[2].text = ScriptLocalization.TermDefinition_Common.Level;
            _labelTexts[3].text = ScriptLocalization.TermDefinition_Common.Contents;

            _constructionLabelText.text = ScriptLocalization.TermDefinition_CityBuildingGradeListDialog.MaxBuildCount;

            _deleteButton.Label = ScriptLocalization.TermDefinition_CityBuildingGradeListDialog.Destroy;
            _closeButton.Label = ScriptLocalization.TermDefinition_Common.Close;
            _closeButton.Sound = SoundEffectNames.Cancel;

            Disposables.Add(_closeButton
                .Click
                .Subscribe(() =>
                {
                    Close();
                }));

            Disposables.Add(_deleteButton
                .Click
                .Subscribe(_ =>
                {
                    // The confirmation runs as a coroutine that is started and not awaited, so the
                    // click handler returns at once.
                    TaskHelper.StartCoroutine(DeleteIterator(), (GameObject)null).FireAndForget();
                }));
        }

        [BindingProperty("Name")]
        public string Title
        {
            set
            {
                _name = value;
                // The name is shown inside the localised information format string rather than as
                // bare text.
                _titleText.text =
                    string.Format(ScriptLocalization.TermDefinition_CityBuildingGradeListDialog.InformationOfFormat,
                        _name);
            }
        }

        [BindingProperty("AssetName")]
        public string AssetName
        {
            set
            {
                // Loads the thumbnail asynchronously through the asset manager, using the model's
                // zero-padded asset name.
                _thumbnailImage.SetBuildingThumbnailAsync(this.GetAssetManager(), value);
            }
        }

        [BindingProperty("Description")]
        public string Description
        {
            set { _descriptionText.text = value.ToString(); }
        }

        [BindingProperty("IsMax")]
        public bool IsMax
        {
            private get { return _isMax; }
            set { _isMax = value; }
        }


        [BindingProperty("Grade")]
        public int Grade
        {
            set
            {
                // A grade of 0 is shown as level 1 (value 0 gives 1, value 3 gives 3). The colour
                // is light red at the maximum grade and white otherwise, based on whatever IsMax
                // was last set.
                var grade = value == 0 ? 1 : value;
                _gradeText.text = string.Format(ScriptLocalization.TermDefinition_Common.LevelFormat, grade);
                _gradeText.color = IsMax ? ColorConstants.LightRed : ColorConstants.White;
            }
        }

        [BindingProperty("AbilityContents")]
        public AbilityContentModel[] AbilityContents
        {
            set { _abilityListView.DataContext = value; }
        }

        [BindingProperty("GradedAbilityContents")]
        public CityBuildingGradeListContentModel[] GradedAbilityContents
        {
            set { _gradedAbilityListView.DataContext = value; }
        }

        [BindingProperty("GradedAmenityContents")]
        public CityBuildingGradeListContentModel[] GradedAmenityContents
        {
            set
            {
                _gradedAmenityListView.DataContext = value;
                // EmptyIfNull makes a null array count as empty, so the amenity section is hidden
                // both when there is no array and when the array has no rows.
                var existsGradedAmenityContents = value.EmptyIfNull().Any();
                _gradedAmenityGroup.SetActive(existsGradedAmenityContents);
            }
        }

        [BindingProperty("IsDeleted")]
        public bool IsDeleted
        {
            set
            {
                // Only true acts here: the dialog closes without a result once the model reports
                // that the building is gone. False leaves the dialog open.
                if (value)
                {
                    Close();
                }
            }
        }

        [BindingProperty("CanDelete")]
        public bool CanDelete
        {
            set
            {
                // This shows or hides the delete button. A running job separately disables it
                // through Interactable in the JobContentModel setter.
                _deleteButton.gameObject.SetActive(value);
            }
        }

        [BindingProperty("JobContentModel")]
        public JobContentModel JobContentModel
        {
            set
            {
                // A job blocks deletion. With a model, the job group is shown and the delete
                // button is made non-interactive. With null, the group is hidden, the button is
                // re-enabled and header 0 keeps its previous text.
                _jobContent.DataContext = value;
                var hasModel = value != null;
                _jobGroup.SetActive(hasModel);
                _deleteButton.Interactable = !hasModel;
                if (!hasModel) return;

                // The cast expects the job to be a JobBuilding. Header 0 reads Destroying for a
                // demolition job, Building when the job's grade is 0, and LevelingUp otherwise.
                var job = (JobBuilding)value.Job;
                if (job.IsDeleting == true)
                {
                    _headerTexts[0].text = ScriptLocalization.TermDefinition_CityBuildingGradeListDialog.Destroying;
                }
                else
                {
                    _headerTexts[0].text =
                        job.Grade == 0
                            ? ScriptLocalization.TermDefinition_CityBuildingGradeListDialog.Building
                            : ScriptLocalization.TermDefinition_CityBuildingGradeListDialog.LevelingUp;
                }
            }
        }

        [BindingProperty("BuildingType")]
        public BuildingMasterType BuildingType
        {
            set
            {
                _buildingIconImage.SetBuildingIconAsync(this.GetAssetManager(), value);
            }
        }

        [BindingProperty("ConstructionCount")]
        public string ConstructionCount
        {
            set
            {
                _constructionValueText.text = value;
            }
        }

        /// <summary>
        /// Formats the confirmation with the stored name and waits for the yes/no dialog. The
        /// callback given to Ok closes the dialog with Delete only when the answer is yes;
        /// otherwise the dialog stays open.
        /// </summary>
        private IEnumerator DeleteIterator()
        {
            var text = string.Format(ScriptLocalization.TermDefinition_CityBuildingGradeListDialog.DestroyConfirmFormat, _name);
            var task = this.OpenConfirmationYesNo(ScriptLocalization.TermDefinition_CityBuildingGradeListDialog.Destroying, text);
            yield return task;

            var result = task.GetResult();

            result.Ok(ok =>
            {
                if (ok)
                {
                    Close(CityBuildingGradeListDialogModel.MenuType.Delete);
                }
            });
        }

        public CityBuildingGradeListDialogModel ViewModel
        {
            get { return (CityBuildingGradeListDialogModel)DataContext; }
        }

        protected override void SetData(object source)
        {
            // Returns early for a null source or a destroyed component, since Unity's == treats a
            // destroyed object as null. Any other model type throws InvalidCastException.
            if (source == null || this == null) return;

            var model = source as CityBuildingGradeListDialogModel;
            if (model == null)
            {
                throw new InvalidCastException(source.GetType() + " can't cast Belsavio.Pages.City.CityBuildingGradeListDialogModel");
            }

            // The base class receives the source before the typed overload copies its values.
            base.SetData(source);
            SetData(model);
        }

        /// <summary>
        /// Copies every bound property in one pass. IsMax comes before Grade so that the level
        /// colour uses the new maximum flag.
        /// </summary>
        private void SetData(CityBuildingGradeListDialogModel data)
        {
            Title = data.Name;
            AssetName = data.AssetName;
            Description = data.Description;
            IsMax = data.IsMax;
            Grade = data.Grade;
            AbilityContents = data.AbilityContents;
            GradedAbilityContents = data.GradedAbilityContents;
            GradedAmenityContents = data.GradedAmenityContents;
            IsDeleted = data.IsDeleted;
            CanDelete = data.CanDelete;
            JobContentModel = data.JobContentModel;
            BuildingType = data.BuildingType;
            ConstructionCount = data.ConstructionCount;
        }

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);
        }

        /// <summary>
        /// Re-reads only the property named in the notification. Unlisted names are ignored, and
        /// nothing happens if DataContext is not the expected model type.
        /// </summary>
        protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            var model = DataContext as CityBuildingGradeListDialogModel;
            if (model == null) return;

            switch (e.PropertyName)
            {
                case "Name":
                    Title = model.Name;
                    break;
                case "AssetName":
                    AssetName = model.AssetName;
                    break;
                case "Description":
                    Description = model.Description;
                    break;
                case "IsMax":
                    IsMax = model.IsMax;
                    break;
                case "Grade":
                    Grade = model.Grade;
                    break;
                case "AbilityContents":
                    AbilityContents = model.AbilityContents;
                    break;
                case "GradedAbilityContents":
                    GradedAbilityContents = model.GradedAbilityContents;
                    break;
                case "GradedAmenityContents":
                    GradedAmenityContents = model.GradedAmenityContents;
                    break;
                case "IsDeleted":
                    IsDeleted = model.IsDeleted;
                    break;
                case "CanDelete":
                    CanDelete = model.CanDelete;
                    break;
                case "JobContentModel":
                    JobContentModel = model.JobContentModel;
                    break;
                case "BuildingType":
                    BuildingType = model.BuildingType;
                    break;
                case "ConstructionCount":
                    ConstructionCount = model.ConstructionCount;
                    break;
            }
        }
    }

}
