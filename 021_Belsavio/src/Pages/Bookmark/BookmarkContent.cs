/*
 * Displays one bookmark row with its name and position text and three menu buttons, bound to a
 * BookmarkContentModel data context. StartInternal runs OnStart, which subscribes to data-context
 * and source property changes and applies the current model once, then sets localized button
 * labels. Each binding subscribes the buttons: remove and edit open dialogs for the bound
 * bookmark, while move stores the model's GlobalPosition in Result and raises this view's click so
 * a listener can read it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Dialog;
using Belsavio.DataModels;

namespace Belsavio.Pages.Bookmark
{
    [DataContextType(typeof(BookmarkContentModel))]
    public class BookmarkContent : CommonView, IComposite, IDataContextType, IBookmarkNavigatorUser, IViewResult<GlobalPosition>
    {
        [SerializeField] Text _nameText = null;
        [SerializeField] Text _positionText = null;
        [SerializeField] List<CommonButton> _menuButtons = null;

        Type IDataContextType.DataContextType { get { return typeof(BookmarkContentModel); } }
        public BookmarkContentModel ViewModel { get { return (BookmarkContentModel)DataContext; } }

        void OnStart()
        {
            // Each new data context rebinds the buttons and refreshes both texts; a null context
            // returns early and leaves the previous texts in place.
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null) return;
                SetBindingThis(ViewModel);
                SetName(ViewModel?.Name);
                SetPosition(ViewModel?.Position);
            });

            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case "Name": SetName(ViewModel?.Name); break;
                    case "Position": SetPosition(ViewModel?.Position); break;
                    // No refresh is needed here because the button handlers read Bookmark and
                    // GlobalPosition from the captured model at click time.
                    case "Bookmark": break;
                    case "GlobalPosition": break;
                }
            });

            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetName(ViewModel?.Name);
                SetPosition(ViewModel?.Position);
            }
        }

        /// <summary>
        /// _menuButtons must hold at least three buttons in the order remove, edit, move; fewer
        /// entries throw on access.
        /// </summary>
        CommonButton RemoveButton { get { return _menuButtons[0]; } }
        CommonButton EditButton { get { return _menuButtons[1]; } }
        CommonButton MoveButton { get { return _menuButtons[2]; } }
        public GlobalPosition Result { get; private set; }

        protected override void StartInternal()
        {
            OnStart();
            RemoveButton.Label = I2.Loc.ScriptLocalization.TermDefinition.RemoveBookmark;
            EditButton.Label = I2.Loc.ScriptLocalization.TermDefinition.EditBookmark;
            MoveButton.Label = I2.Loc.ScriptLocalization.TermDefinition.MoveBookmark;
        }

        void SetBindingThis(BookmarkContentModel value)
        {
            DataContextDisposables.Add(
                RemoveButton.Click
                .Subscribe(_ => this.ShowBookmarkRemoveDialogAsync(value.Bookmark).FireAndForget()));

            DataContextDisposables.Add(
                EditButton.Click
                .Subscribe(_ => this.ShowBookmarkEditDialogAsync(value.Bookmark, CancelOnDestroy).FireAndForget()));

            DataContextDisposables.Add(
                MoveButton.Click
                .Subscribe(_ =>
                {
                    // Result is set before the click is raised so a subscriber reading Result sees
                    // this bookmark's position.
                    Result = value.GlobalPosition;
                    _Click.OnNext(this);
                }));
        }

        private void SetName(string value)
        {
            _nameText.text = value;
        }
        private void SetPosition(string value)
        {
            _positionText.text = value;
        }

    }
}
