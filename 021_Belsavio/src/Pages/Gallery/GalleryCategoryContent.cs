/*
 * Shows one gallery category as a tile in a circular menu, with the category's localized name and
 * a matching icon, and passes the tile's button click on as the element's own click. At start it
 * subscribes to data-context changes and to "MasterType" changes, and it also applies any view
 * model that is already set. Each of these paths ends in SetMasterType, which redraws both the
 * text and the icon from the category value.
 */
using Belsavio.DataModels;
using WelneLio;
using WelneLio.UI.Controls;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Belsavio.ResourceModel;

namespace Belsavio.Pages.Gallery
{
    [DataContextType(typeof(GalleryCategoryContentModel))]
    public class GalleryCategoryContent : CircleMenuLayoutElement, IComposite, IDataContextType, IAssetConsumer
    {
        [SerializeField]
        CommonButton _contentButton;

        [SerializeField]
        Text _categoryNameText;

        [SerializeField]
        Image _iconImage;

        /// <summary>
        /// Sprites are looked up by name, so each category needs an entry named "ButtonIcon_"
        /// followed by its enum member name.
        /// </summary>
        [SerializeField]
        List<Sprite> _iconSprites;

        Type IDataContextType.DataContextType
        {
            get { return typeof(GalleryCategoryContentModel); }
        }

        public GalleryCategoryContentModel ViewModel { get { return (GalleryCategoryContentModel)DataContext; } }

        void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                {
                    return;
                }

                SetMasterType(ViewModel == null ? default(GalleryMasterType) : ViewModel.MasterType);
            });

            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case "MasterType":
                        SetMasterType(ViewModel == null ? default(GalleryMasterType) : ViewModel.MasterType);
                        break;
                }
            });

            // Draws the tile from a view model that is already assigned at start, without waiting
            // for a change event.
            if (ViewModel != null)
            {
                SetMasterType(ViewModel == null ? default(GalleryMasterType) : ViewModel.MasterType);
            }
        }

        protected override void StartInternal()
        {
            OnStart();
            // Re-emits the button click on _Click with this tile as the value, so menu listeners
            // get the tile and not the inner button.
            _contentButton.Click.Subscribe(() => _Click.OnNext(this));
        }

        void SetMasterType(GalleryMasterType value)
        {
            _categoryNameText.text = value.Format();
            // For example, GalleryMasterType.Enhancer gives the sprite name "ButtonIcon_Enhancer",
            // and Format gives the localized card term for the label.
            var spriteName = "ButtonIcon_" + value.ToString();
            _iconImage.SetSprite(_iconSprites, spriteName, false);
        }
    }
}
