/*
 * Shows a dialog for when bookmark storage is full, offering to extend capacity, remove bookmarks
 * or just close, and returns the choice as a BookmarkCapacityDialogMenuResult. StartInternal fills
 * in the localized texts, wires each button to Close, sets the default result, and then calls
 * OnStart. OnStart keeps the extend group's visibility matched to the view model's CanExtend flag.
 * It does this when the data context changes, when a "CanExtend" change notification arrives, and
 * once for whatever model is already present.
 */
using System;
using System.ComponentModel;
using System.Reactive.Linq;
using I2.Loc;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;

namespace Belsavio.Common.Bookmark
{
  [DataContextType(typeof(BookmarkCapacityLackDialogModel))]
  public class BookmarkCapacityLackDialog
    : ResultDialogBase<BookmarkCapacityDialogMenuResult>, IDataContextType
  {
    [SerializeField]
    private Text _titleText;
    [SerializeField]
    private Text _descriptionText;
    [SerializeField]
    private GameObject _extendGroup;
    [SerializeField]
    private Text _extendText;
    [SerializeField]
    private CommonButton _extendButton;
    [SerializeField]
    private Text _removeText;
    [SerializeField]
    private CommonButton _removeButton;
    [SerializeField]
    private CommonButton _closeButton;

    public BookmarkCapacityLackDialog()
    {
    }

    System.Type IDataContextType.DataContextType
    {
      get
      {
        return typeof (BookmarkCapacityLackDialogModel);
      }
    }

    public BookmarkCapacityLackDialogModel ViewModel
    {
      get
      {
        return (BookmarkCapacityLackDialogModel) this.DataContext;
      }
    }

    /// <summary>
    /// Besides subscribing to both streams, this applies the current model straight away, because
    /// the data context may already be set before the subscriptions exist. A null view model leaves
    /// the extend group as it was.
    /// </summary>
    private void OnStart()
    {
      this.DataContextChanged.Subscribe<object>(dc =>
      {
        if (this.ViewModel == null)
          return;
        this.SetCanExtend(this.ViewModel != null && this.ViewModel.CanExtend);
      });
      this.SourcePropertyChangedEvent.Subscribe<EventPattern<PropertyChangedEventArgs>>(value =>
      {
        string propertyName = value.EventArgs.PropertyName;
        // Only "CanExtend" notifications matter here; a null property name or any other name is
        // ignored.
        if (propertyName == null || !(propertyName == "CanExtend"))
          return;
        this.SetCanExtend(this.ViewModel != null && this.ViewModel.CanExtend);
      });
      if (this.ViewModel == null)
        return;
      this.SetCanExtend(this.ViewModel != null && this.ViewModel.CanExtend);
    }

    protected override void StartInternal()
    {
      base.StartInternal();
      this._titleText.text = ScriptLocalization.TermDefinition.TitleForBookmarkCapacity;
      this._descriptionText.text = ScriptLocalization.TermDefinition.BookmarkFull;
      this._extendText.text = ScriptLocalization.TermDefinition.BookmarkCapacityExtend;
      this._extendButton.Label = ScriptLocalization.TermDefinition.Extend;
      this._removeText.text = ScriptLocalization.TermDefinition.BookmarkRemoving;
      this._removeButton.Label = ScriptLocalization.TermDefinition.RemoveBookmark;
      this._closeButton.Label = ScriptLocalization.TermDefinition.Close;
      this._extendButton.Click.Subscribe<ViewEventPattern>(_ => this.Close(BookmarkCapacityDialogMenuResult.Extend));
      this._removeButton.Click.Subscribe<ViewEventPattern>(_ => this.Close(BookmarkCapacityDialogMenuResult.Remove));
      this._closeButton.Sound = SoundEffectNames.Cancel;
      // Result is preset to Close so that the close button, which calls Close with no argument,
      // reports Close. The extend and remove handlers pass their own result to Close instead.
      this.Result = BookmarkCapacityDialogMenuResult.Close;
      this._closeButton.Click.Subscribe<ViewEventPattern>(_ => this.Close());
      // OnStart runs last, after the labels and button handlers are in place.
      this.OnStart();
    }

    /// <summary>
    /// Toggles the whole extend group, including its explanatory text, rather than only the button.
    /// </summary>
    private void SetCanExtend(bool value)
    {
      this._extendGroup.SetActive(value);
    }
  }
}
