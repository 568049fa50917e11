/*
 * Shows whether the player has enough of one material, as a compact thumbnail plus a lack sign.
 * SetData(object) checks and casts the incoming model, lets the base store it, and then runs three
 * steps in a fixed order: capture the quantity display mode, push Info into the thumbnail, and
 * subscribe the thumbnail click to the tooltip. When the source later raises an "Info" change, the
 * Info setter runs again. That setter rebuilds the thumbnail only when the material or its
 * enough/lacking state differs from what is shown. The separate button plays a sound and reports
 * the widget itself as clicked.
 */
using System;

using WelneLio;
using WelneLio.UI.Controls;

using Belsavio.DataModels;
using Belsavio.ResourceModel;

using UnityEngine;
using UnityEngine.UI;

using Material = Belsavio.DataModels.Material;

namespace Belsavio.Common
{
    /// <summary>
    /// Widget that a ItemSufficiency is set and displays a <see cref="Material"/> and lack sign.
    /// This is a compact version of a widget.
    /// </summary>
    [DataContextType(typeof(ItemSufficiencyContentModel<Material>))]
    public class ItemSufficiencyMaterialSmallContent : CommonView, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer
    {
        /// <summary>
        /// Display mode of quantity.
        /// </summary>
        private QuantityDisplayMode _mode;
        /// <summary>
        /// Serialized references that must be assigned on the object; the methods below use them
        /// without null checks.
        /// </summary>
        [SerializeField] protected Thumbnail.MaterialThumbnailContent _thumbnailContent;
        [SerializeField] protected Button _button;
        [SerializeField] protected Image _lackImage;
        [SerializeField] protected Tooltip _tooltip;

        /// <inheritdoc cref="IDataContextType"/>
        Type IDataContextType.DataContextType { get { return typeof(ItemSufficiencyContentModel<Material>); } }


        #region Event handling

        /// <inheritdoc />
        protected override void StartInternal()
        {
            base.StartInternal();

            // The listener is added once, when the view starts, and is independent of the data
            // context.
            _button.onClick.AddListener(() =>
            {
                this.Play(SoundEffectNames.OkSmall);
                // Subscribers to the click stream receive this widget instance, not the data.
                _Click.OnNext(this);
            });
        }

        /// <summary>
        /// It is called DataContext being initialized.
        /// </summary>
        /// <param name="data">DataContext</param>
        private void OnDataInitializing(ItemSufficiencyContentModel<Material> data)
        {
            // This must run before Info is assigned, because the Info setter passes _mode into the
            // new thumbnail model.
            _mode = data.QuantityDisplayMode;
        }

        /// <summary>
        /// It is called DataContext was initialized.
        /// </summary>
        /// <param name="data">DataContext</param>
        private void OnDataInitialized(ItemSufficiencyContentModel<Material> data)
        {
            // Kept in DataContextDisposables with the other subscriptions tied to the current
            // data. The lambda reads data.Info when the click happens, so the tooltip names the
            // item that is set at that moment.
            DataContextDisposables.Add(_thumbnailContent.Click.Subscribe(() =>
                _tooltip.Show(_thumbnailContent.gameObject, data.Info.Item.Name)
                ));
        }

        #endregion

        #region IItemSufficiencyContent implementation

        /// <inheritdoc />
        [BindingProperty("Info")]
        public IItemSufficiency<Material> Info
        {
            set
            {
                // A null DataContext, as on first use, casts to null, which Equals treats as
                // different. Any other model type throws InvalidCastException.
                var currentThumbnailModel = (Thumbnail.MaterialThumbnailContentModel)_thumbnailContent.DataContext;
                // Overload resolution picks the private Equals(model, sufficiency) below.
                var isSame = Equals(currentThumbnailModel, value);
                if (!isSame)
                {
                    _thumbnailContent.DataContext = new Thumbnail.MaterialThumbnailContentModel(value.Item, _mode)
                    {
                        ColorTransition = GetColorTransitionType(value)
                    };
                    // Skipping this on a match is harmless: equal colour transitions mean IsEnough
                    // is unchanged, so the lack sign is already correct.
                    _lackImage.gameObject.SetActive(!value.IsEnough);
                }
            }
        }

        /// <summary>
        /// Used by both the setter and Equals, so the stored transition and the comparison always
        /// follow the same mapping.
        /// </summary>
        private static Thumbnail.MaterialThumbnailContentModel.ColorTransitionType GetColorTransitionType(IItemSufficiency<Material> value)
        {
            return value.IsEnough
                ? Thumbnail.ThumbnailContentModelBase.ColorTransitionType.Enabled
                : Thumbnail.ThumbnailContentModelBase.ColorTransitionType.Disabled;
        }

        private bool Equals(Thumbnail.MaterialThumbnailContentModel model, IItemSufficiency<Material> sufficiency)
        {
            // A missing model or sufficiency counts as a mismatch, so the caller rebuilds.
            if (model == null || sufficiency == null)
            {
                return false;
            }

            // Only MasterId and the colour transition are compared. Quantity and display mode are
            // not part of the match.
            if (model.Material.MasterId != sufficiency.Item.MasterId)
            {
                return false;
            }

            // Example: same MasterId, old model Enabled, new sufficiency not enough gives Disabled,
            // so the result is false and the thumbnail is rebuilt.
            return model.ColorTransition == GetColorTransitionType(sufficiency);
        }

        #endregion

        /// <inheritdoc />
        public ItemSufficiencyContentModel<Material> ViewModel { get { return (ItemSufficiencyContentModel<Material>)DataContext; } }

        /// <inheritdoc/>
        protected override void SetData(object source)
        {
            // A null source is ignored rather than clearing the view.
            if (source == null || this == null)
            {
                return;
            }
            var ensureData = source as ItemSufficiencyContentModel<Material>;
            if (ensureData == null)
            {
                // Any model of another type is rejected before the base stores it.
                throw new InvalidCastException(source.GetType() + " can't cast Belsavio.Common.ItemSufficiencyContentModel<Belsavio.DataModels.Material>");
            }

            // The base stores the data first, so DataContext and ViewModel already return the new
            // model during the typed steps.
            base.SetData(source);
            SetData(ensureData);
        }

        /// <inheritdoc cref="SetData" />
        /// <param name="data">DataContext object.</param>
        private void SetData(ItemSufficiencyContentModel<Material> data)
        {
            OnDataInitializing(data);

            Info = data.Info;

            OnDataInitialized(data);
        }

        /// <inheritdoc />
        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            var viewModel = DataContext as ItemSufficiencyContentModel<Material>;
            if (viewModel == null)
            {
                return;
            }

        }

        /// <inheritdoc />
        protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only an "Info" change is handled; other property names fall through.
            base.SourcePropertyChanged(sender, e);

            var viewModel = DataContext as ItemSufficiencyContentModel<Material>;
            if (viewModel == null)
            {
                return;
            }

            if (e.PropertyName == "Info")
            {
                Info = viewModel.Info;
            }
        }
    }
}
