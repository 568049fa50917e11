using System;
using Belsavio.DataModels;
using WelneLio;
using WelneLio.UI.Controls;

namespace Belsavio.Common
{
    /// <summary>
    /// Widget that a ItemSufficiency is set and displays a <see cref="Material"/> and lack sign.
    /// </summary>
    [DataContextType(typeof(ItemSufficiencyContentModel<Material>))]
    public class ItemSufficiencyMaterialContent : ItemSufficiencyContentBase<Material>, IDataContextType
    {
        /// <summary>
        /// Display mode of quantity.
        /// </summary>
        private QuantityDisplayMode _mode;

        private bool _isAlwaysShowQuantity;

        /// <inheritdoc cref="IDataContextType"/>
        Type IDataContextType.DataContextType { get { return typeof(ItemSufficiencyContentModel<Material>); } }

        #region Event handling

        /// <summary>
        /// It is called DataContext being initialized.
        /// </summary>
        /// <param name="data">DataContext</param>
        private void OnDataInitializing(ItemSufficiencyContentModel<Material> data)
        {
            // Captured before Info is assigned, because the Info setter builds the thumbnail model
            // from these two values; reading them afterwards would render with the previous
            // context's mode.
            _mode = data.QuantityDisplayMode;
            _isAlwaysShowQuantity = data.IsAlwaysShowQuantity;
        }

        /// <summary>
        /// It is called DataContext was initialized.
        /// </summary>
        /// <param name="data">DataContext</param>
        private void OnDataInitialized(ItemSufficiencyContentModel<Material> data)
        {
            // The tooltip subscription is tied to DataContextDisposables, so it ends when the data
            // context is replaced and is only wired when the model asks for it.
            if (data.ShowToolTip)
            {
                // The handler reads data.Info at click time, so the tooltip shows the name of the
                // item captured in this context, not one set later through SourcePropertyChanged.
                DataContextDisposables.Add(_thumbnailContent.Click.Subscribe(() =>
                    _tooltip.Show(_thumbnailContent.Content.gameObject, data.Info.Item.Name)
                    ));
            }
        }

        #endregion

        #region IItemSufficiencyContent implementation

        /// <inheritdoc />
        [BindingProperty("Info")]
        public IItemSufficiency<Material> Info
        {
            set
            {
                // A fresh thumbnail model is built on every assignment; Disabled colouring marks an
                // item the player lacks, Enabled one they have enough of.
                _thumbnailContent.DataContext =
                    new Thumbnail.MaterialThumbnailContentModel(value.Item, _mode, _isAlwaysShowQuantity)
                    {
                        ColorTransition = value.IsEnough
                            ? Thumbnail.ThumbnailContentModelBase.ColorTransitionType.Enabled
                            : Thumbnail.ThumbnailContentModelBase.ColorTransitionType.Disabled
                    };
                // The lack sign is shown exactly when IsEnough is false, matching the Disabled
                // colour transition above.
                _lackImage.gameObject.SetActive(!value.IsEnough);
            }
        }

        #endregion

        /// <inheritdoc />
        public ItemSufficiencyContentModel<Material> ViewModel { get { return (ItemSufficiencyContentModel<Material>)DataContext; } }

        /// <inheritdoc/>
        protected override void SetData(object source)
        {
            // The this == null check catches a destroyed Unity object, whose overloaded equality
            // reports null even while the reference is still held.
            if (source == null || this == null)
            {
                return;
            }
            var ensureData = source as ItemSufficiencyContentModel<Material>;
            if (ensureData == null)
            {
                throw new InvalidCastException(source.GetType() + " can't cast Belsavio.Common.ItemSufficiencyContentModel<Belsavio.DataModels.Material>");
            }

            // Base data binding runs first so DataContext already points at the new model before
            // Info and the tooltip are wired.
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
            base.SourcePropertyChanged(sender, e);

            var viewModel = DataContext as ItemSufficiencyContentModel<Material>;
            if (viewModel == null)
            {
                return;
            }

            // Only a change to Info re-renders; other property names on the view model are ignored
            // here.
            if (e.PropertyName == "Info")
            {
                Info = viewModel.Info;
            }
        }
    }
}
