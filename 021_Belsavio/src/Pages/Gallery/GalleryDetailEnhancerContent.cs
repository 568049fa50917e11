/*
 * Shows the detail panel of an enhancer: a thumbnail, the enhancer's description, localized header
 * and column labels, and a list of per-grade ability rows. On each data-context change, and at
 * start if a view model is already set, it binds a thumbnail-click handler and then fills the
 * description, thumbnail and ability list. Later property changes redraw only the matching part. A
 * thumbnail click starts a coroutine that builds a zoom dialog for the enhancer and shows it
 * through GetDialog. GetDialog can be cancelled by this view's navigation.
 */
using GeneratedCommon.Tasks;
using I2.Loc;
using Belsavio.Common.Thumbnail;
using Belsavio.Dialog;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.UI.Controls;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Gallery
{
    [DataContextType(typeof(GalleryDetailEnhancerContentModel))]
    public class GalleryDetailEnhancerContent : CommonView, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer, IDialogUser
    {
        [SerializeField]
        ContentControl _thumbnailContentControl;

        [SerializeField]
        Text _discriptionHeaderText;

        [SerializeField]
        Text _discriptionText;

        [SerializeField]
        Text _abilityHeaderText;

        [SerializeField]
        Text _abilityGradeLabelText;

        [SerializeField]
        Text _abilityDetailLabelText;

        [SerializeField]
        ListView _abilityListView;

        Type IDataContextType.DataContextType
        {
            get { return typeof(GalleryDetailEnhancerContentModel); }
        }

        public GalleryDetailEnhancerContentModel ViewModel { get { return (GalleryDetailEnhancerContentModel)DataContext; } }

        void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                {
                    return;
                }

                // Binding the click handler goes through DataContextDisposables, which ties the
                // subscription to the current data context.
                SetBindingThis(ViewModel);
                SetEnhancer(ViewModel == null ? null : ViewModel.Enhancer);
                SetEnhancerThumbnailModel(ViewModel == null ? null : ViewModel.EnhancerThumbnailModel);
                SetAbilityContentModels(ViewModel == null ? null : ViewModel.AbilityContentModels);
            });

            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case "Enhancer":
                        SetEnhancer(ViewModel == null ? null : ViewModel.Enhancer);
                        break;

                    case "EnhancerThumbnailModel":
                        SetEnhancerThumbnailModel(ViewModel == null ? null : ViewModel.EnhancerThumbnailModel);
                        break;

                    case "AbilityContentModels":
                        SetAbilityContentModels(ViewModel == null ? null : ViewModel.AbilityContentModels);
                        break;
                }
            });

            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetEnhancer(ViewModel == null ? null : ViewModel.Enhancer);
                SetEnhancerThumbnailModel(ViewModel == null ? null : ViewModel.EnhancerThumbnailModel);
                SetAbilityContentModels(ViewModel == null ? null : ViewModel.AbilityContentModels);
            }
        }

        protected override void StartInternal()
        {
            OnStart();
            // The four header labels are fixed localized terms, set once after the bindings are in
            // place.
            _discriptionHeaderText.text = ScriptLocalization.TermDefinition_Common.Details;
            _abilityHeaderText.text = ScriptLocalization.TermDefinition_Common.Ability;
            _abilityGradeLabelText.text = ScriptLocalization.TermDefinition_Common.Grade;
            _abilityDetailLabelText.text = ScriptLocalization.TermDefinition_Common.Contents;
        }

        void SetThumbnaill(EnhancerThumbnailContentModel value)
        {
            _thumbnailContentControl.DataContext = value;
        }

        void SetDiscription(string value)
        {
            _discriptionText.text = value;
        }

        void SetAbilities(GalleryDetailAbilityListContentModel[] value)
        {
            _abilityListView.DataContext = value;
            _abilityGradeLabelText.text = ScriptLocalization.TermDefinition_Common.Grade;
            _abilityDetailLabelText.text = ScriptLocalization.TermDefinition_GalleryDetailPage.AbilityEffectLabel;
        }

        void SetBindingThis(GalleryDetailEnhancerContentModel value)
        {
            // The lambda reads value.Enhancer only when a click happens, so the zoom uses the
            // enhancer held by the bound model at that moment.
            DataContextDisposables.Add(_thumbnailContentControl.Click.Subscribe(_ =>
            {
                // FireAndForget means the click handler does not wait for the dialog to close.
                // Each click starts its own zoom coroutine.
                TaskHelper.StartCoroutine(ZoomIterator(value.Enhancer), null)
                    .FireAndForget();
            }));
        }

        /// <summary>
        /// Wraps a single zoom-dialog model in a DialogGroup and yields the task that GetDialog
        /// returns for that group.
        /// </summary>
        IEnumerator ZoomIterator(Belsavio.DataModels.Enhancer enhancer)
        {
            var zoomModel = new Pages.Enhancer.EnhancerDetailZoomDialogModel(enhancer);

            var group = new TaskNavigation.Navigatables.Dialogs.DialogGroup();
            group.Add(zoomModel);
            // Passing isInterruptible: true makes GetDialog use this view's navigation token, so
            // leaving the page can cancel the zoom.
            var dialog = GetDialog(group, isInterruptible: true);
            yield return dialog;
        }

        void SetEnhancer(Belsavio.DataModels.Enhancer value)
        {
            // Expects a non-null enhancer whose master has Info, because the description is read
            // through that chain.
            _discriptionText.text = value.EnhancerMaster.Info.Description;
        }

        void SetEnhancerThumbnailModel(EnhancerThumbnailContentModel value)
        {
            _thumbnailContentControl.DataContext = value;
        }

        void SetAbilityContentModels(GalleryDetailAbilityListContentModel[] value)
        {
            _abilityListView.DataContext = value;
        }

        /// <summary>
        /// Shows the dialogs of the group's models in turn on this view's dialog group; an interruptible one
        /// is closed by this view's navigation, another only by its own input.
        /// </summary>
        async System.Threading.Tasks.Task GetDialog(TaskNavigation.Navigatables.Dialogs.DialogGroup group, bool isInterruptible)
        {
            // CancellationToken.None means a dialog that is not interruptible cannot be cancelled
            // from this view.
            var ct = isInterruptible ? Belsavio.Controls.CompositeExtensions.GetNavigationToken(this) : System.Threading.CancellationToken.None;
            // Each dialog is awaited before the next model's dialog is shown, so the group's
            // dialogs open strictly in order.
            foreach (var model in group.Models)
            {
                await this.GetDialogGroup().ShowModalDialogAsync(model, ct);
            }
        }
    }
}
