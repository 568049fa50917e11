/*
 * Renders one bookmark-type tab toggle from a BookmarkTypeContentModel: a label, an icon chosen by
 * type name, and the toggle state from Selected. It refreshes on data-context changes and on Type
 * or Selected property changes, and raises its click whenever the toggle turns on, so a listener
 * can switch tabs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.DataModels;

namespace Belsavio.Pages.Bookmark
{
    [DataContextType(typeof(BookmarkTypeContentModel))]
    public class BookmarkTypeContent: CommonToggle, IDataContextType
    {
        [SerializeField] Image _typeIconImage = null;
        [SerializeField] Text _typeText = null;
        [SerializeField] List<Sprite> _typeIconSprites = null;

        Type IDataContextType.DataContextType { get { return typeof(BookmarkTypeContentModel); } }
        public BookmarkTypeContentModel ViewModel { get { return (BookmarkTypeContentModel)DataContext; } }

        void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                // With no model the tab falls back to Favorite and unselected.
                SetType(ViewModel == null ? BookmarkType.Favorite : ViewModel.Type);
                SetSelected(ViewModel == null ? false : ViewModel.Selected);
            });

            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case "Type": SetType(ViewModel == null ? BookmarkType.Favorite : ViewModel.Type); break;
                    case "Selected": SetSelected(ViewModel == null ? false : ViewModel.Selected); break;
                }
            });

            SetType(ViewModel == null ? BookmarkType.Favorite : ViewModel.Type);
            SetSelected(ViewModel == null ? false : ViewModel.Selected);
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            OnStart();

            this.Disposables.Add(
                IsOnChanged
                .Subscribe(isOn =>
                {
                    // Only turning on raises a click; turning off is silent, so a listener hears
                    // only the newly selected tab.
                    if (isOn) _Click.OnNext(this);
                }));
        }

        private void SetType(BookmarkType value)
        {
            var isFavorite = value == BookmarkType.Favorite;
            // The Favorite label is narrowed to 80% width; other types keep normal scale.
            _typeText.transform.localScale = isFavorite ? new Vector3(0.8f, 1f, 1f) : Vector3.one;
            _typeText.text = value.Format();
            // The sprite name joins a fixed prefix and the enum name, for example Hostile gives
            // TabIcon_BookmarkHostile.
            var iconName = "TabIcon_Bookmark" + value;
            _typeIconImage.SetSprite(_typeIconSprites, iconName);
        }
        private void SetSelected(bool value)
        {
            IsOn = value;
        }

    }
}
