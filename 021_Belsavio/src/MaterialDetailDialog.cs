/*
 * Shows a material's details: its name, description, a series name (the row is hidden when there
 * is none) and the equipment recipes that use the material. The model computes every value once in
 * its constructor from SmithyModel. The dialog copies those values onto its texts and grid list at
 * start and on each data context change. Clicking a recipe navigates to the Smithy page with a
 * smithy model created for that recipe.
 */
using GeneratedCommon;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.UI.Controls;
using Belsavio.Models;
using Belsavio.Pages;
using Belsavio.Pages.Smithy;
using System;
using System.Linq;
using TaskNavigation;
using TaskNavigation.Navigatables;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;
using Belsavio.Controls;

namespace Belsavio {
    [DataContextType(typeof(MaterialDetailDialogModel))]
    public class MaterialDetailDialog : DialogBase, IComposite, IDataContextType {
        [SerializeField]
        private Text _titleText = null;

        [SerializeField]
        private GameObject _seriesNameGroup = null;

        [SerializeField]
        private Text _seriesNameHeaderText = null;

        [SerializeField]
        private Text _seriesNameText = null;

        [SerializeField]
        private Text _descriptionHeaderText = null;

        [SerializeField]
        private Text _descriptionText = null;

        [SerializeField]
        private Text _receipeHeaderText = null;

        [SerializeField]
        private VirtualizingGridListView _receipeContentListView = null;

        [SerializeField]
        private Text _receipeContentListText = null;

        [SerializeField]
        private CommonButton _closeButton = null;

        Type IDataContextType.DataContextType => typeof(MaterialDetailDialogModel);

        /// <summary>
        /// A plain cast of DataContext: null when unset, and an InvalidCastException for any other
        /// type.
        /// </summary>
        public MaterialDetailDialogModel ViewModel =>
            (MaterialDetailDialogModel)DataContext;

        /// <summary>
        /// Subscribes to later context changes, and also applies a model that is already set at
        /// start, since that one raises no change.
        /// </summary>
        private void OnStart() {
            DataContextChanged
                .Subscribe(dc => {
                    if (ViewModel == null) { return; }
                    SetBindingThis(ViewModel);
                    SetTitle(ViewModel == null ? null : ViewModel.Title);
                    SetItemDescription(ViewModel == null ? null : ViewModel.ItemDescription);
                    SetCraftCandidates(ViewModel == null ? null : ViewModel.CraftCandidates);
                    SetEquipmentSeriesMaster(ViewModel == null ? null : ViewModel.EquipmentSeriesMaster);
                });

            if (ViewModel != null) {
                SetBindingThis(ViewModel);
                SetTitle(ViewModel == null ? null : ViewModel.Title);
                SetItemDescription(ViewModel == null ? null : ViewModel.ItemDescription);
                SetCraftCandidates(ViewModel == null ? null : ViewModel.CraftCandidates);
                SetEquipmentSeriesMaster(ViewModel == null ? null : ViewModel.EquipmentSeriesMaster);
            }
        }

        protected override void StartInternal() {
            OnStart();

            // Header texts and the close label come from localization terms; the close button
            // plays the cancel sound and closes the dialog.
            _seriesNameHeaderText.text = ScriptLocalization.TermDefinition_MaterialDetailView.DroppedFieldBossName;
            _descriptionHeaderText.text = ScriptLocalization.TermDefinition_Common.Details;
            _receipeHeaderText.text = ScriptLocalization.TermDefinition_MaterialDetailView.EquipmentToUseThisMaterial;
            _closeButton.Sound = SoundEffectNames.Cancel;
            _closeButton.Label = ScriptLocalization.TermDefinition.Close;

            Disposables.Add(
                _closeButton.Click
                .Subscribe(_ => {
                    Close();
                }));
        }

        private void SetBindingThis(MaterialDetailDialogModel value) {
            // This subscription is added to DataContextDisposables rather than Disposables, unlike
            // the close button's.
            DataContextDisposables.Add(
                _receipeContentListView.ItemClicked
                .Subscribe(x => {
                    var navigator = this.GetNavigator();
                    // Each clicked item must be a SmithyCraftEquipmentSelectionContentModel, or
                    // the cast throws. Its recipe goes to GroupModelFactory.CreateSmithy, and
                    // navigation is started without awaiting.
                    navigator.NavigateAsync("Smithy", this.GetDataBagValue<GroupModelFactory>().CreateSmithy(((SmithyCraftEquipmentSelectionContentModel)x.EventArgs.Item).Info.Recipe)).FireAndForget();
                }));
        }

        private void SetEquipmentSeriesMaster(DataModels.EquipmentSeriesMaster value) {
            // For a null series the group is hidden and the earlier name text is left as it was.
            _seriesNameGroup.SetActive(value != null);
            if (value != null) {
                _seriesNameText.text = value.Name;
            }
        }

        private void SetTitle(string value) {
            _titleText.text = value;
        }

        private void SetItemDescription(string value) {
            _descriptionText.text = value;
        }

        private void SetCraftCandidates(SmithyCraftEquipmentSelectionContentModel[] value) {
            // A null or empty array shows the localized None text under the list; otherwise that
            // text is cleared. The list receives the array as given, including null.
            _receipeContentListText.text = (value.EmptyIfNull().Any()) ? string.Empty : ScriptLocalization.TermDefinition_Common.None;
            _receipeContentListView.DataContext = value;
        }
    }

    /// <summary>
    /// Has no change notification; each property is set only in the constructor.
    /// </summary>
    public class MaterialDetailDialogModel {
        public MaterialDetailDialogModel(SmithyModel smithyModel, DataModels.Material material) {
            this.Title = material.Name;
            this.ItemDescription = material.MaterialMaster.Info.Description;
            // Converted to an array once, so the list and the emptiness check in the dialog see
            // the same entries.
            this.CraftCandidates = smithyModel.CreateCraftEquipmentInfos(material)
                .ToEquipmentSelectionContentModels()
                .ToArray();
            this.EquipmentSeriesMaster = smithyModel.GetEquipmentSeriesMaster(material);
        }

        public string Title {
            get; private set;
        }

        public string ItemDescription {
            get; private set;
        }

        public SmithyCraftEquipmentSelectionContentModel[] CraftCandidates {
            get; private set;
        }

        public DataModels.EquipmentSeriesMaster EquipmentSeriesMaster {
            get; private set;
        }
    }
}
