/*
 * Displays one equipment entry on the gallery detail page, reading everything from a
 * GalleryDetailEquipmentContentModel. It shows the required level, the body-part icon and name,
 * the description, the thumbnail and the ability list. At start it fills its fixed localized
 * labels and subscribes to data-context and property changes. It also applies the current model if
 * one is already set. Binding a model wires three clicks to coroutines: one opens the
 * ability-candidate list, one shows a zoomed view of the equipment, and one opens a recipe dialog
 * whose chosen number starts a craft.
 */
using System;
using WelneLio;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using WelneLio.ComponentModel;
using Belsavio.Common.Thumbnail;
using Belsavio.Models;
using TaskNavigation.Navigatables.Dialogs;
using Belsavio.Dialog;
using Belsavio.DataModels;
using Belsavio.Pages.Equipment;
using GeneratedCommon.Tasks;
using Belsavio.Pages.Smithy;
using Belsavio.ResourceModel;
using System.Threading.Tasks;

namespace Belsavio.Pages.Gallery
{
    [DataContextType(typeof(GalleryDetailEquipmentContentModel))]
    public class GalleryDetailEquipmentContent : CommonView, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer, IDialogUser
    {
        #region Fields

        [SerializeField]
        private ContentControl _thumbnailContentControl;
        [SerializeField]
        private Text _levelLabelText;
        [SerializeField]
        private Text _levelValueText;
        [SerializeField]
        private Text _partLabelText;
        [SerializeField]
        private Text _partValueText;
        [SerializeField]
        private CommonButton _recipeButton;
        [SerializeField]
        private CommonButton _instanceAbilityButton;
    
        [SerializeField]
        private Text _discriptionHeaderText;
        [SerializeField]
        private Text _discriptionText;
    
        [SerializeField]
        private Text _abilityHeaderText;
        [SerializeField]
        private Text _abilityGradeLabelText;
        [SerializeField]
        private Text _abilityDetailLabelText;
        [SerializeField]
        private ListView _abilityListView;

        [SerializeField]
        private Image _partIconImage;

        /// <summary>
        /// Copied from the bound model's SelectMaterialTcs each time a model is bound, so this
        /// field refers to the same task source object the model holds.
        /// </summary>
        private TaskCompletionSource<int> _selectMaterialTcs;

        #endregion

        public GalleryDetailEquipmentContent()
        {
        }

        #region IDataContextType
        
        System.Type IDataContextType.DataContextType => typeof(GalleryDetailEquipmentContentModel);

        /// <summary>
        /// A plain cast of DataContext: it is null when nothing is bound, and it throws
        /// InvalidCastException if a context of another type is set.
        /// </summary>
        public GalleryDetailEquipmentContentModel ViewModel => (GalleryDetailEquipmentContentModel)DataContext;
        #endregion IDataContextType
        
        #region BindableBase

        /// <summary>
        /// Model values reach the UI in three ways. A new data context rebinds and redraws
        /// everything. A property change refreshes only the matching part. The final block shows a
        /// model that was assigned before start, without waiting for a later change event.
        /// </summary>
        private void OnStart()
        {
            DataContextChanged
                .Subscribe(dc =>
                {
                    // A cleared context leaves the previous values on screen; only a non-null
                    // model is bound and drawn.
                    if (ViewModel == null) return;
                    SetBindingThis(ViewModel);
                    
                    SetEquipment(ViewModel?.Equipment);
                    SetEquipmentThumbnailModel(ViewModel?.EquipmentThumbnailModel);

                    SetAbilityContentModels(ViewModel?.AbilityContentModels);
                });

            SourcePropertyChangedEvent
                .Subscribe(value =>
                {
                    // Only these three property names are handled; any other notification from the
                    // model is ignored.
                    switch (value.EventArgs.PropertyName)
                    {
                        case nameof(GalleryDetailEquipmentContentModel.Equipment):
                            SetEquipment(ViewModel?.Equipment);
                            break;
                        case nameof(GalleryDetailEquipmentContentModel.EquipmentThumbnailModel):
                            SetEquipmentThumbnailModel(ViewModel?.EquipmentThumbnailModel);
                            break;
                        case nameof(GalleryDetailEquipmentContentModel.AbilityContentModels):
                            SetAbilityContentModels(ViewModel?.AbilityContentModels);
                            break;
                    }
                });

            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                
                SetEquipment(ViewModel?.Equipment);
                SetEquipmentThumbnailModel(ViewModel?.EquipmentThumbnailModel);
                SetAbilityContentModels(ViewModel?.AbilityContentModels);
            }
        }

        #endregion

        #region CommonView

        protected override void StartInternal()
        {
            OnStart();
            
            // The fixed labels come from ScriptLocalization terms and are set once here; only the
            // value fields change with the model.
            _levelLabelText.text = ScriptLocalization.TermDefinition_Common.EquipmentLevel;
            _partLabelText.text = ScriptLocalization.TermDefinition_Common.EquipmentSlot;
            _recipeButton.Label = ScriptLocalization.TermDefinition_Common.Recipe;
            _instanceAbilityButton.Label = ScriptLocalization.TermDefinition_Common.AbilityCandidate;
            _discriptionHeaderText.text = ScriptLocalization.TermDefinition_Common.Details;

            _abilityHeaderText.text = ScriptLocalization.TermDefinition_Common.Ability;
            _abilityGradeLabelText.text = ScriptLocalization.TermDefinition_Common.Grade;
            _abilityDetailLabelText.text = ScriptLocalization.TermDefinition_Common.Contents;
        }

        #endregion

        #region Setter
        
        private void SetThumbnaill(EquipmentThumbnailContentModel value)
        {
            _thumbnailContentControl.DataContext = value;
        }

        private void SetRequiredLevel(int value)
        {
            _levelValueText.text = value.ToString();
        }

        private void SetBodyPart(BodyPart value)
        {
            var assetManager = this.GetAssetManager();
            // The icon is loaded only when an asset manager can be found for this view, while the
            // part name text is always set from Format().
            if (assetManager != null) _partIconImage.SetEquipmentPartIconAsync(assetManager, value);
            _partValueText.text = value.Format();
        }

        private void SetDiscription(string value)
        {
            _discriptionText.text = value;
        }

        private void SetAbilities(GalleryDetailAbilityListContentModel[] value)
        {
            _abilityListView.DataContext = value;
        }
        
        #endregion

        #region Binding
        
        /// <summary>
        /// Each handler captures value, so a click acts on the model that was bound when the
        /// subscription was made. The subscriptions are added to DataContextDisposables along with
        /// the other per-context disposables.
        /// </summary>
        private void SetBindingThis(GalleryDetailEquipmentContentModel value)
        {
            _selectMaterialTcs = value.SelectMaterialTcs;

            DataContextDisposables.Add(
                _instanceAbilityButton.Click.Subscribe(() =>
                {
                    TaskHelper.StartCoroutine(ShowInstanceAbilityDialogIterator(value));
                }));
            DataContextDisposables.Add(
                _thumbnailContentControl.Click.Subscribe(_ =>
                {
                    TaskHelper.StartCoroutine(ZoomIterator(value.Equipment)).FireAndForget();
                }));
            DataContextDisposables.Add(
                _recipeButton.Click.Subscribe(_ =>
                {
                    TaskHelper.StartCoroutine(ShowRecipeDialogIterator(value.Equipment)).FireAndForget();
                }));
        }

        #endregion

        #region Dialog Method

        private System.Collections.IEnumerator ShowInstanceAbilityDialogIterator(GalleryDetailEquipmentContentModel value)
        {
            // Builds the candidate-list dialog from the bound model and keeps the coroutine
            // running until the ShowAndHide task finishes.
            var dialogModel = value.CreateSmithyInstanceAbilityCandidateListDialogModel();
            var task = dialogModel.ShowAndHide(this.GetDialogGroup());

            yield return task.AsCoroutine();
        }

        private System.Collections.IEnumerator ZoomIterator(Belsavio.DataModels.Equipment equipment)
        {
            var model = new EquipmentDetailZoomDialogModel(equipment);
            // The ShowAndHide task is wrapped in a DialogGroup and polled once per frame until
            // IsCompleted, so the coroutine ends only after the zoom dialog has closed.
            var dialog = new DialogGroup(model.ShowAndHide(this.GetDialogGroup(), model.MaskColor));
            while (!dialog.IsCompleted)
                yield return null;
        }

        private System.Collections.IEnumerator ShowRecipeDialogIterator(Belsavio.DataModels.Equipment equipment)
        {
            var dialogModel = new SmithyCraftEquipmentRecipeDialogModel(equipment);

            // The dialog yields a nullable number, and Result is read only after the coroutine has
            // waited for the task to finish.
            var whenClosed = dialogModel.ShowAndHideForResult(this.GetDialogGroup(), _ => true);

            yield return whenClosed.AsCoroutine();

            var number = whenClosed.Result;

            // No value means the dialog closed without a choice, so nothing is crafted. Otherwise
            // a result of 3, for example, becomes CraftAndRefresh(3), and the coroutine waits for
            // that task as well.
            if (!number.HasValue) yield break;

            var nav = dialogModel.CraftAndRefresh(number.Value);

            yield return nav.AsCoroutine();
        }
        
        #endregion
        
        #region Private Method
        
        /// <summary>
        /// Fills the level, the part and the description from one Equipment. Its members are read
        /// directly, so value must be non-null.
        /// </summary>
        private void SetEquipment(Belsavio.DataModels.Equipment value)
        {
            SetRequiredLevel(value.RequiredLevel);
            SetBodyPart(value.Part);
            _discriptionText.text = value.Description;
        }
 
        private void SetEquipmentThumbnailModel(EquipmentDetailContentModel value)
        {
            // Only the Thumbnail of the detail model goes to the thumbnail control, whose Click
            // opens the zoom dialog.
            _thumbnailContentControl.DataContext = value.Thumbnail;
        }

        private void SetAbilityContentModels(GalleryDetailAbilityListContentModel[] value)
        {
            _abilityListView.DataContext = value;
        }
        #endregion Private Method
    }
}
