/*
 * Unity view for a single icon cell in the profile icon grid, bound to a
 * ProfileUserIconSelectionContentModel. SetData checks the data type, pushes IsSelected and
 * IsEquiped into the two overlay images, and then OnDataInitialized wires the click, starts the
 * thumbnail load and sets the new badge. SourcePropertyChanged reapplies the two overlays whenever
 * the model reports a change to either property. As a result, Select and Equip on the model redraw
 * the cell without rebinding it.
 */
using GeneratedCommon.Tasks;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Profile
{
    [WelneLio.DataContextType(typeof(ProfileUserIconSelectionContentModel))]
    public class ProfileUserIconSelectionContent : CommonView, IDataContextType, IAssetConsumer, IAudioConsumer
    {
        [SerializeField]
        CommonTangible _thumbnailButton;

        [SerializeField]
        Image _selectedImage;

        [SerializeField]
        Image _thumbnailImage;

        [SerializeField]
        Image _newImage;

        [SerializeField]
        Image _equipedImage;

        [SerializeField]
        Tooltip _tooltip;

        System.Type IDataContextType.DataContextType
        {
            get { return typeof(ProfileUserIconSelectionContentModel); }
        }

        void OnDataInitialized(ProfileUserIconSelectionContentModel data)
        {
            // A click plays the sound, shows a tooltip with the icon name anchored to the button,
            // and raises _Click with this cell. The subscription sits in DataContextDisposables,
            // so it is tied to the current data context.
            DataContextDisposables.Add(
                _thumbnailButton.Click.Subscribe(() =>
                {
                    this.Play(SoundEffectNames.OkSmall).FireAndForget();
                    _tooltip.Show(_thumbnailButton.gameObject, data.UserIcon.Name);
                    _Click.OnNext(this);
                }));

            // Fire-and-forget load. CancelOnDestroy stops it if the cell is destroyed first.
            _thumbnailImage.SetUserThumbnailAsync(
                assetManager: this.GetAssetManager(),
                imageId: data.UserIcon.ImageId,
                ct: CancelOnDestroy).FireAndForget();

            // IsNew is nullable, and null hides the badge just like false.
            _newImage.gameObject.SetActive(data.UserIcon.IsNew ?? false);
        }

        /// <summary>
        /// Setter-only binding target that only toggles the selection overlay.
        /// </summary>
        [BindingProperty("IsSelected")]
        public bool IsSelected
        {
            set { _selectedImage.gameObject.SetActive(value); }
        }

        [BindingProperty("IsEquiped")]
        public bool IsEquiped
        {
            set { _equipedImage.gameObject.SetActive(value); }
        }

        public ProfileUserIconSelectionContentModel ViewModel
        {
            get { return (ProfileUserIconSelectionContentModel)DataContext; }
        }

        #region Implementation of AsyncFrameworkElement

        protected override void SetData(object source)
        {
            // Unity's overloaded equality makes this == null true for a destroyed component, so a
            // destroyed cell ignores new data.
            if(source == null || this == null) return;
            var data = source as ProfileUserIconSelectionContentModel;
            // Any other model type throws, and the message names the type that was received.
            if(data == null) throw new System.InvalidCastException(string.Format("{0} can't cast Belsavio.Pages.Profile.ProfileUserIconSelectionContentModel", source.GetType()));
            // Base setup runs first, then the overlays are set, then the subscriptions are wired.
            base.SetData(source);
            SetData(data);
        }

        void SetData(ProfileUserIconSelectionContentModel data)
        {
            IsSelected = data.IsSelected;
            IsEquiped = data.IsEquiped;
            OnDataInitialized(data);
        }

        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);
            var data = DataContext as ProfileUserIconSelectionContentModel;
            if(data == null) return;
        }

        protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);
            var data = DataContext as ProfileUserIconSelectionContentModel;
            if(data == null) return;
            // Only these two property names are handled. Changes to any other property leave the
            // cell as it is.
            if(e.PropertyName == "IsSelected")
                IsSelected = data.IsSelected;
            if(e.PropertyName == "IsEquiped")
                IsEquiped = data.IsEquiped;
        }

        #endregion
    }
}
