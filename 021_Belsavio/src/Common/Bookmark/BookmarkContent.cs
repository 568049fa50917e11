/*
 * Displays one bookmark entry with its name, its formatted position, and remove, edit and move
 * buttons. When the data context becomes a BookmarkContentModel, the buttons are bound to that
 * model and both texts are filled. Later "Name" or "Position" notifications refresh only the
 * matching text. Remove and edit open their dialogs fire-and-forget. Move stores the bookmark's
 * GlobalPosition in Result and raises the view's click, so a containing list can read Result.
 */
using System;
using System.ComponentModel;
using GeneratedCommon.Tasks;
using I2.Loc;
using UnityEngine.UI;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using Belsavio.DataModels;
using Belsavio.Dialog;
using JetBrains.Annotations;

namespace Belsavio.Common.Bookmark
{
  [DataContextType(typeof(BookmarkContentModel))]
  public class BookmarkContent : CommonView, IComposite, IDataContextType, IBookmarkNavigatorUser, IViewResult<GlobalPosition>
  {
    [UnityEngine.SerializeField]
    private Text _nameText;
    [UnityEngine.SerializeField]
    private Text _positionText;
    [UnityEngine.SerializeField]
    [NotNull]
    private System.Collections.Generic.List<CommonButton> _menuButtons;

    public BookmarkContent()
    {
    }

    Type IDataContextType.DataContextType
    {
      get
      {
        return typeof (BookmarkContentModel);
      }
    }

    public BookmarkContentModel ViewModel
    {
      get
      {
        return (BookmarkContentModel) this.DataContext;
      }
    }

    public GlobalPosition Result { get; private set; }

    /// <summary>
    /// Subscribes to context and property changes, and also applies a model that is already set. A
    /// null model leaves the texts and buttons untouched.
    /// </summary>
    private void OnStart()
    {
      this.DataContextChanged.Subscribe<object>(dc =>
      {
        if (this.ViewModel == null)
          return;
        this.SetBindingThis(this.ViewModel);
        this.SetName(this.ViewModel == null ? null : this.ViewModel.Name);
        this.SetPosition(this.ViewModel == null ? null : this.ViewModel.Position);
      });
      this.SourcePropertyChangedEvent.Subscribe<EventPattern<PropertyChangedEventArgs>>(value =>
      {
        string propertyName = value.EventArgs.PropertyName;
        if (propertyName == null)
          return;
        if (propertyName == "Name")
        {
          this.SetName(this.ViewModel == null ? null : this.ViewModel.Name);
        }
        else
        {
          if (!(propertyName == "Position"))
          {
            return;
          }
          this.SetPosition(this.ViewModel == null ? null : this.ViewModel.Position);
        }
      });
      if (this.ViewModel == null)
        return;
      this.SetBindingThis(this.ViewModel);
      this.SetName(this.ViewModel == null ? null : this.ViewModel.Name);
      this.SetPosition(this.ViewModel == null ? null : this.ViewModel.Position);
    }

    /// <summary>
    /// The menu buttons are picked by index (0 remove, 1 edit, 2 move), so the serialized list
    /// needs at least three buttons in that order.
    /// </summary>
    private CommonButton RemoveButton
    {
      get
      {
        return this._menuButtons[0];
      }
    }

    private CommonButton EditButton
    {
      get
      {
        return this._menuButtons[1];
      }
    }

    private CommonButton MoveButton
    {
      get
      {
        return this._menuButtons[2];
      }
    }

    protected override void StartInternal()
    {
      this.OnStart();
      // Labels are set after OnStart; they are fixed localized strings that do not depend on the
      // model.
      this.RemoveButton.Label = ScriptLocalization.TermDefinition.RemoveBookmark;
      this.EditButton.Label = ScriptLocalization.TermDefinition.EditBookmark;
      this.MoveButton.Label = ScriptLocalization.TermDefinition.MoveBookmark;
    }

    /// <summary>
    /// Each subscription is added to DataContextDisposables. The lambdas capture value, so every
    /// handler acts on the model it was bound with, not on whatever DataContext holds when clicked.
    /// </summary>
    private void SetBindingThis(BookmarkContentModel value)
    {
      this.DataContextDisposables.Add(this.RemoveButton.Click.Subscribe<ViewEventPattern>(_ => this.ShowBookmarkRemoveDialogAsync(value.Bookmark).FireAndForget()));
      this.DataContextDisposables.Add(this.EditButton.Click.Subscribe<ViewEventPattern>(_ => this.ShowBookmarkEditDialogAsync(value.Bookmark, this.CancelOnDestroy).FireAndForget()));
      this.DataContextDisposables.Add(this.MoveButton.Click.Subscribe(() =>
      {
        // Result is assigned before OnNext, so a subscriber reacting to the click already sees
        // this bookmark's position.
        this.Result = value.GlobalPosition;
        this._Click.OnNext(this);
      }));
    }

    private void SetName(string value)
    {
      this._nameText.text = value;
    }

    private void SetPosition(string value)
    {
      this._positionText.text = value;
    }
  }
}
