/*
 * Shows the recipe for one smithy equipment item and lets the player step through its grades. The
 * int? result is the id of a clicked required material; closing returns no value. The model
 * exposes the item, its required equipment and materials, the cost and the abilities as
 * properties. Each one has a Set method that pushes it into the UI. All of them are called
 * together at start and on a data context change, and one at a time when the model reports a
 * change to that property. The prev and next buttons ask the model to change grade within
 * MinGrade..MaxGrade, and whatever property changes the model then raises redraw the affected
 * sections.
 */
using System;
using System.Linq;
using I2.Loc;
using WelneLio;
using TaskNavigation;
using TaskNavigation.Navigatables;
using TaskNavigation.Navigatables.Dialogs;
using Belsavio.Dialog;
using Belsavio.ResourceModel;
using Belsavio.Common;
using Belsavio.Common.Thumbnail;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Pages.Equipment;
using GeneratedCommon.Tasks;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Smithy
{
    [DataContextType(typeof(SmithyCraftEquipmentRecipeDialogModel))]
    public class SmithyCraftEquipmentRecipeDialog : ResultDialogBase<int?>, WelneLio.UI.Controls.IComposite, IDataContextType, IAssetConsumer
    {
        [SerializeField] Text _titleText = null;
        [SerializeField] private ContentControl _thumbnailContent = null;
        [SerializeField] private Text _nameText = null;
        [SerializeField] private Text _timeLabelText = null;
        [SerializeField] private Text _timeValueText = null;
        [SerializeField] InfoProperty _level = default;
        [SerializeField] InfoProperty _grade = default;
        [SerializeField] InfoProperty _part = default;
        [SerializeField] Image _partIconImage = null;
        [SerializeField] private Text _requirementHeaderText = null;
        /// <summary>
        /// This group is shown only when the recipe needs a piece of equipment, and
        /// SetEquipmentSufficiency toggles it.
        /// </summary>
        [SerializeField] private GameObject _requirementEquipmentGroup = null;
        [SerializeField] private ContentControl _requirementEquipmentContent = null;
        [SerializeField] private Text _requirementEquipmentNameText = null;
        [SerializeField] InfoProperty _requirementEquipmentLevel = default;
        [SerializeField] InfoProperty _requirementEquipmentGrade = default;
        [SerializeField] InfoProperty _requirementEquipmentPart = default;
        [SerializeField] private Image _requirementEquipmentPartIconImage = null;
        [SerializeField] private ListView _requirementMaterialContentListView = null;
        [SerializeField] private Image _costIconImage = null;
        [SerializeField] private Text _costText = null;
        [SerializeField] private Image _lackIconImage = null;
        [SerializeField] private Text _abilityHeaderText = null;
        [SerializeField] ListView _abilityContentListView = null;
        [SerializeField] private CommonButton _prevButton = null;
        [SerializeField] private CommonButton _nextButton = null;
        [SerializeField] private CommonButton _closeButton = null;

        Type IDataContextType.DataContextType
        {
            get { return typeof(SmithyCraftEquipmentRecipeDialogModel); }
        }

        public new SmithyCraftEquipmentRecipeDialogModel ViewModel
        {
            get { return (SmithyCraftEquipmentRecipeDialogModel)DataContext; }
        }

        /// <summary>
        /// Subscribes to context changes, which rebind everything, and to single property changes,
        /// which redraw one section, then binds a model that is already present. A null data
        /// context returns early and keeps the old display.
        /// </summary>
        void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                {
                    return;
                }

                SetBindingThis(ViewModel);
                SetDialogTitle(ViewModel?.DialogTitle);
                SetEquipmentThumbnail(ViewModel?.EquipmentThumbnail);
                SetSmithyEquipment(ViewModel?.SmithyEquipment);
                SetEquipmentSufficiency(ViewModel?.EquipmentSufficiency);
                SetItemSufficiencies(ViewModel?.ItemSufficiencies);
                SetCraftEquipmentInfo(ViewModel?.CraftEquipmentInfo);
                SetEquipmentAbilities(ViewModel?.EquipmentAbilities);
            });

            // Names are matched with nameof against the model's properties, so each notification
            // redraws only its own section. Names outside the switch are ignored.
            SourcePropertyChangedEvent.Subscribe(value =>
                {
                    switch (value.EventArgs.PropertyName)
                    {
                        // ChangeGrade refreshes the button states itself right after calling the
                        // model, so this change needs no work here.
                        case nameof(SmithyCraftEquipmentRecipeDialogModel.CurrentGrade):
                            // ※何もしない
                            break;

                        case nameof(SmithyCraftEquipmentRecipeDialogModel.DialogTitle):
                            SetDialogTitle(ViewModel?.DialogTitle);
                            break;

                        case nameof(SmithyCraftEquipmentRecipeDialogModel.EquipmentThumbnail):
                            SetEquipmentThumbnail(ViewModel?.EquipmentThumbnail);
                            break;

                        case nameof(SmithyCraftEquipmentRecipeDialogModel.SmithyEquipment):
                            SetSmithyEquipment(ViewModel?.SmithyEquipment);
                            break;

                        case nameof(SmithyCraftEquipmentRecipeDialogModel.EquipmentSufficiency):
                            SetEquipmentSufficiency(ViewModel?.EquipmentSufficiency);
                            break;

                        case nameof(SmithyCraftEquipmentRecipeDialogModel.ItemSufficiencies):
                            SetItemSufficiencies(ViewModel?.ItemSufficiencies);
                            break;

                        case nameof(SmithyCraftEquipmentRecipeDialogModel.CraftEquipmentInfo):
                            SetCraftEquipmentInfo(ViewModel?.CraftEquipmentInfo);
                            break;

                        case nameof(SmithyCraftEquipmentRecipeDialogModel.EquipmentAbilities):
                            SetEquipmentAbilities(ViewModel?.EquipmentAbilities);
                            break;

                        // The recipe list, MinGrade and MaxGrade are read only by the button
                        // logic, which runs when binding and after each step.
                        case nameof(SmithyCraftEquipmentRecipeDialogModel.EquipmentRecipes):
                            // ※何もしない
                            break;

                        case nameof(SmithyCraftEquipmentRecipeDialogModel.MinGrade):
                            // ※何もしない
                            break;

                        case nameof(SmithyCraftEquipmentRecipeDialogModel.MaxGrade):
                            // ※何もしない
                            break;
                    }
                });

            // SetBindingThis comes first, so the prev and next buttons get their visibility and
            // state before the sections are filled.
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetDialogTitle(ViewModel?.DialogTitle);
                SetEquipmentThumbnail(ViewModel?.EquipmentThumbnail);
                SetSmithyEquipment(ViewModel?.SmithyEquipment);
                SetEquipmentSufficiency(ViewModel?.EquipmentSufficiency);
                SetItemSufficiencies(ViewModel?.ItemSufficiencies);
                SetCraftEquipmentInfo(ViewModel?.CraftEquipmentInfo);
                SetEquipmentAbilities(ViewModel?.EquipmentAbilities);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();

            OnStart();

            // The coin icon load is started and not awaited; the other labels are filled straight
            // away.
            _costIconImage.SetParameterCodeIconAsync(this.GetAssetManager(), ParameterCode.Coin).FireAndForget();
            
            _grade.Label.text = ScriptLocalization.TermDefinition_Common.Grade;
            _level.Label.text = ScriptLocalization.TermDefinition_Common.EquipmentLevel;
            _part.Label.text = ScriptLocalization.TermDefinition_Common.EquipmentSlot;

            _timeLabelText.text = ScriptLocalization.TermDefinition_SmithyCraftEquipmentView.UntilCompletion;

            _requirementHeaderText.text = ScriptLocalization.TermDefinition_Common.RequiredElements;
            _requirementEquipmentGrade.Label.text = ScriptLocalization.TermDefinition_Common.Grade;
            _requirementEquipmentLevel.Label.text = ScriptLocalization.TermDefinition_Common.EquipmentLevel;
            _requirementEquipmentPart.Label.text = ScriptLocalization.TermDefinition_Common.EquipmentSlot;

            _abilityHeaderText.text = ScriptLocalization.TermDefinition_Common.EquipmentAbility;
            _prevButton.Label = ScriptLocalization
                .TermDefinition_SmithyCraftEquipmentRecipeDialog.Prev;
            _nextButton.Label = ScriptLocalization
                .TermDefinition_SmithyCraftEquipmentRecipeDialog.Next;

            _closeButton.Label = ScriptLocalization.TermDefinition_Common.Close;
            // Closing without an argument ends the dialog with no material id.
            _closeButton.Click.Subscribe(_ => Close());

            // ToFirstTask completes on the first item click only, so one click closes the dialog
            // with that material's id. The cast expects each list item to be an
            // ItemSufficiencyContentModel of Material.
            _requirementMaterialContentListView.ItemClicked.ToFirstTask(NavigationToken).OnSuccess(x =>
                {
                    var id = ((Belsavio.Common.ItemSufficiencyContentModel<DataModels.Material>)x.EventArgs.Item).Info.Item.Id;
                    Close(id);
                });
        }

        /// <summary>
        /// Both handlers capture this model instance and are added to DataContextDisposables, so
        /// they belong to this binding.
        /// </summary>
        void SetBindingThis(SmithyCraftEquipmentRecipeDialogModel value)
        {
            DataContextDisposables.Add(_prevButton.Click.Subscribe(_ => { ChangeGrade(value, -1); }));
            DataContextDisposables.Add(_nextButton.Click.Subscribe(_ => { ChangeGrade(value, 1); }));
            SetButtonActive(value);
        }

        /// <summary>
        /// Checks the step against the range before applying it. For example, with MinGrade 1 and
        /// MaxGrade 5, prev at grade 3 moves to 2, while next at grade 5 would give 6 and is
        /// ignored.
        /// </summary>
        void ChangeGrade(SmithyCraftEquipmentRecipeDialogModel value, int addGrade)
        {
            var newGrade = value.CurrentGrade + addGrade;
            if (newGrade >= value.MinGrade && newGrade <= value.MaxGrade)
            {
                value.ChangeGrade(newGrade);
                SetButtonInteractable(value);
            }
        }

        /// <summary>
        /// The buttons are shown only when there is more than one recipe. With zero or one recipe
        /// they are hidden, and their interactable state is not touched.
        /// </summary>
        void SetButtonActive(SmithyCraftEquipmentRecipeDialogModel value)
        {
            if (value.EquipmentRecipes.Count() > 1)
            {
                _prevButton.gameObject.SetActive(true);
                _nextButton.gameObject.SetActive(true);
                SetButtonInteractable(value);
            }
            else
            {
                _prevButton.gameObject.SetActive(false);
                _nextButton.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Prev is disabled at MinGrade and next at MaxGrade, so both are disabled when MinGrade
        /// equals MaxGrade.
        /// </summary>
        void SetButtonInteractable(SmithyCraftEquipmentRecipeDialogModel value)
        {
            _prevButton.Interactable = value.CurrentGrade > value.MinGrade;
            _nextButton.Interactable = value.CurrentGrade < value.MaxGrade;
        }

        void SetDialogTitle(string value) {
            _titleText.text = value;
        }

        /// <summary>
        /// The Disabled transition is written onto the model object passed in, before it is bound.
        /// </summary>
        void SetEquipmentThumbnail(EquipmentContentModel value)
        {
            value.ColorTransition = ThumbnailContentModelBase.ColorTransitionType.Disabled;
            _thumbnailContent.DataContext = value;
        }

        /// <summary>
        /// Fills the main item's fields; the part icon load is started and not awaited.
        /// </summary>
        void SetSmithyEquipment(SmithyEquipmentModel value)
        {

            _nameText.text = value.Name;
            _grade.Value.text = value.Grade.FormatGrade();
            _level.Value.text = value.RequiredLevel.ToString();
            _part.Value.text = value.Part.Format();
            _partIconImage.SetEquipmentPartIconAsync(this.GetAssetManager(), value.Part);

            _timeValueText.text = TimeSpan.FromSeconds(value.RequiredSeconds).Format();
        }

        void SetEquipmentAbilities(AbilityContentModel[] value)
        {
            _abilityContentListView.DataContext = value;
        }

        /// <summary>
        /// A null sufficiency means no required equipment, so the content is cleared and the group
        /// hidden. Otherwise a display model is built with true as its second argument, and the
        /// name, grade, level and part are read from its Info.Item.
        /// </summary>
        void SetEquipmentSufficiency(IItemSufficiency<Belsavio.DataModels.Equipment> value)
        {
            if (value == null)
            {
                _requirementEquipmentContent.DataContext = null;
                _requirementEquipmentGroup.SetActive(false);
            }
            else
            {
                var model = new ItemSufficiencyEquipmentContentModel(value, true);
                _requirementEquipmentContent.DataContext = model;

                var equipment = model.Info.Item;
                _requirementEquipmentNameText.text = equipment.Name;
               _requirementEquipmentGrade.Value.text = equipment.Grade.FormatGrade();
                _requirementEquipmentLevel.Value.text = equipment.RequiredLevel.ToString();
                _requirementEquipmentPart.Value.text = equipment.Part.Format();
                _requirementEquipmentPartIconImage.SetEquipmentPartIconAsync(this.GetAssetManager(), equipment.Part).FireAndForget();

                _requirementEquipmentGroup.SetActive(true);
            }
        }

        void SetItemSufficiencies(ItemSufficiencyContentModel<DataModels.Material>[] value)
        {
            // The list view receives the array directly; its items are what the ItemClicked
            // handler casts back to get a material id.
            _requirementMaterialContentListView.DataContext = value;
        }

        void SetCraftEquipmentInfo(CraftEquipmentInfo value)
        {
            // When LacksCoin reports true, the cost is drawn in red and the lack icon is shown;
            // otherwise the cost is black and the icon hidden.
            var isLackCoin = value.LacksCoin();
            _costText.color = isLackCoin ? ColorConstants.Red : ColorConstants.Black;
            _costText.text = value.Cost.ToSeparateString();
            _lackIconImage.gameObject.SetActive(isLackCoin);
        }

        /// <summary>
        /// Only getters are exposed, so the label and value Text references come from the inspector
        /// alone.
        /// </summary>
        [Serializable]
        private struct InfoProperty
        {
            [SerializeField] private Text _label;
            [SerializeField] private Text _value;

            public Text Label { get => _label; }
            public Text Value { get => _value; }
        }
    }

}
