/*
 * Shows one skin choice as a toggle cell made of a thumbnail, a lock icon, a selected frame and an
 * unread badge, all driven by a ValiantSkinSelectionToggleContentModel. When the view starts,
 * OnStart hooks two streams. A data context change rebinds the click and repaints all four parts.
 * A source property change repaints only the part whose name came in. Clicks on the thumbnail
 * button are re-sent through _Click with this cell as the sender, so a listener can tell which
 * cell was picked.
 */
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.ResourceModel;
using UnityEngine;
using UnityEngine.UI;
using System;

namespace Belsavio.Pages.Valiant.Skin
{
    [DataContextType(typeof(ValiantSkinSelectionToggleContentModel))]
    public class ValiantSkinSelectionToggleContent : CommonView, IDataContextType, IAssetConsumer
    {
        [SerializeField]
        private CommonButton _thumbnailButton;
        [SerializeField]
        private Image _thumbnailImage;
        [SerializeField]
        private Image _lockIconImage;
        [SerializeField]
        private Image _selectedImage;
        [SerializeField]
        private CommonBadge _unreadBadge;

        /// <summary>
        /// Explicit interface member that reports the same model type as the DataContextType
        /// attribute above; keep the two in step if the model type changes.
        /// </summary>
        Type IDataContextType.DataContextType => typeof(ValiantSkinSelectionToggleContentModel);

        /// <summary>
        /// Casts DataContext directly, so a data context of another type throws
        /// InvalidCastException on read, while a null one yields null.
        /// </summary>
        public ValiantSkinSelectionToggleContentModel ViewModel
        {
            get { return (ValiantSkinSelectionToggleContentModel)DataContext; }
        }

        #region behaviour methods
        private void OnStart()
        {
            // ViewModelの変更を反映します。
            this.DataContextChanged.Subscribe(dc =>
            {
                // A null context returns early, so the cell keeps showing its previous values and
                // gets no new click subscription.
                if (this.ViewModel == null) return;
                // The click forwarding goes first, then each setter paints one part from the
                // model.
                SetBindingThis(this.ViewModel);
                // 各プロパティを初期化する。
                SetIsSelected(this.ViewModel == null ? default(bool) : this.ViewModel.IsSelected);
                SetIsStoryUnread((this.ViewModel == null ? default(bool) : this.ViewModel.IsStoryUnread));
                SetIsLocked(this.ViewModel == null ? default(bool) : this.ViewModel.IsLocked);
                SetThumbnailImageId(this.ViewModel == null ? default(int) : this.ViewModel.ThumbnailImageId);
            });

            // ViewModelのプロパティ変更を反映します。
            this.SourcePropertyChangedEvent.Subscribe(value =>
            {
                // Each case repaints one part, matched with nameof so a rename in the model stays
                // in step here. The model's IsLocked and ThumbnailImageId are get-only, so their
                // cases run only if a notification with those names is raised. IsCurrent and any
                // other name fall through and change nothing.
                switch (value.EventArgs.PropertyName)
                {
                    case nameof(ValiantSkinSelectionToggleContentModel.IsSelected):
                        SetIsSelected(this.ViewModel == null ? default(bool) : this.ViewModel.IsSelected);
                        break;
                    case nameof(ValiantSkinSelectionToggleContentModel.IsStoryUnread):
                        SetIsStoryUnread((this.ViewModel == null ? default(bool) : this.ViewModel.IsStoryUnread));
                        break;
                    case nameof(ValiantSkinSelectionToggleContentModel.IsLocked):
                        SetIsLocked(this.ViewModel == null ? default(bool) : this.ViewModel.IsLocked);
                        break;
                    case nameof(ValiantSkinSelectionToggleContentModel.ThumbnailImageId):
                        SetThumbnailImageId(this.ViewModel == null ? default(int) : this.ViewModel.ThumbnailImageId);
                        break;
                }
            });

            // ViewModelを初めに反映させます。
            if (this.ViewModel != null)
            {
                // Applies a model that is already in place when Start runs, so the cell is painted
                // without waiting for a change.
                SetBindingThis(this.ViewModel);
                // 各プロパティを初期化する。
                SetIsSelected(this.ViewModel == null ? default(bool) : this.ViewModel.IsSelected);
                SetIsStoryUnread((this.ViewModel == null ? default(bool) : this.ViewModel.IsStoryUnread));
                SetIsLocked(this.ViewModel == null ? default(bool) : this.ViewModel.IsLocked);
                SetThumbnailImageId(this.ViewModel == null ? default(int) : this.ViewModel.ThumbnailImageId);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            OnStart();
        }
        #endregion

        #region setter methods
        /// <summary>
        /// ViewModelの設定を行います。
        /// </summary>
        /// <param name="value"></param>
        private void SetBindingThis(ValiantSkinSelectionToggleContentModel value)
        {
            // タッチイベントをブロードキャスティングします。
            this.DataContextDisposables.Add(this._thumbnailButton.Click.Subscribe(__ => this._Click.OnNext(this)));
        }

        /// <summary>
        /// ThumbnailImageのSetterです。
        /// </summary>
        /// <param name="value"></param>
        private void SetThumbnailImageId(int value)
        {
            // Starts an async load of the small hero thumbnail into _thumbnailImage through the
            // asset manager, with CancelOnUnsubscribed handed in as the cancellation for the load.
            _thumbnailImage.SetHeroSmallThumbnailAsync(this.GetAssetManager(), value, this.CancelOnUnsubscribed);
        }

        /// <summary>
        /// IsLockedのSetterです。
        /// </summary>
        /// <param name="value"></param>
        private void SetIsLocked(bool value)
        {
            // A locked skin shows the lock icon and swaps the button's colour block to
            // AdvancedButton.GrayoutColors, and an unlocked one gets DefaultColors. Interactable
            // is not touched, so a locked cell still fires _Click.
            _lockIconImage.gameObject.SetActive(value);
            _thumbnailButton.UIButton.colors = value ? AdvancedButton.GrayoutColors : AdvancedButton.DefaultColors;
        }

        /// <summary>
        /// IsSelectedのSetterです。
        /// </summary>
        /// <param name="value"></param>
        private void SetIsSelected(bool value)
        {
            this._selectedImage.gameObject.SetActive(value);
        }

        /// <summary>
        /// IsStoryUnreadのSetterです。
        /// </summary>
        /// <param name="value"></param>
        private void SetIsStoryUnread(bool value)
        {
            // The badge receives the text "!" when the story is unread and an empty string
            // otherwise; SetData takes text, not a flag.
            _unreadBadge.SetData(value ? "!" : string.Empty);
        }
        #endregion
    }
}
