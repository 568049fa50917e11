/*
 * Lists the player's bookmarks in a virtualized grid, with four filter tabs (All, Favorite,
 * Friendly, Hostile), a count-over-capacity readout and a back button. Binding a
 * BookmarkDialogModel turns on the All tab, labels each tab, and routes a tab turning on to the
 * model's ChangeTab. The model then rebuilds Bookmarks, and the "Bookmarks" and "Capacity"
 * notifications refresh the list, the empty message and the readout. When an entry's move button
 * reports a GlobalPosition through the list, the dialog closes and a coroutine navigates to that
 * field position.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio.Common;
using TaskNavigation.Navigatables;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using Belsavio.Controls;
using Belsavio.DataModels;
using JetBrains.Annotations;

namespace Belsavio.Common.Bookmark
{
  [DataContextType(typeof(BookmarkDialogModel))]
  public class BookmarkDialog : DialogBase, IComposite, IDataContextType, IGlobalPositionUser
  {
    [SerializeField]
    private Text _titleText;
    [SerializeField]
    private Text _capacityLabelText;
    [SerializeField]
    private Text _capacityValueText;
    [SerializeField]
    private Text _contentListText;
    [SerializeField]
    private VirtualizingGridListView _contentListView;
    [SerializeField]
    private List<CommonToggle> _tabToggles;
    [SerializeField]
    private CommonButton _returnButton;

    public BookmarkDialog()
    {
    }

    Type IDataContextType.DataContextType
    {
      get
      {
        return typeof (BookmarkDialogModel);
      }
    }

    public BookmarkDialogModel ViewModel
    {
      get
      {
        return (BookmarkDialogModel) this.DataContext;
      }
    }

    /// <summary>
    /// Subscribes to context and property changes, then applies any model that is already set. Only
    /// "Bookmarks" and "Capacity" notifications are acted on.
    /// </summary>
    private void OnStart()
    {
      this.DataContextChanged.Subscribe<object>(dc =>
      {
        if (this.ViewModel == null)
          return;
        this.SetBindingThis(this.ViewModel);
        this.SetBookmarks(this.ViewModel == null ? null : this.ViewModel.Bookmarks);
        this.SetCapacity(this.ViewModel == null ? null : this.ViewModel.Capacity);
      });
      this.SourcePropertyChangedEvent.Subscribe<EventPattern<PropertyChangedEventArgs>>(value =>
      {
        string propertyName = value.EventArgs.PropertyName;
        if (propertyName == null)
          return;
        if (propertyName == "Bookmarks")
        {
          this.SetBookmarks(this.ViewModel == null ? null : this.ViewModel.Bookmarks);
        }
        else
        {
          if (!(propertyName == "Capacity"))
          {
            return;
          }
          this.SetCapacity(this.ViewModel == null ? null : this.ViewModel.Capacity);
        }
      });
      if (this.ViewModel == null)
        return;
      this.SetBindingThis(this.ViewModel);
      this.SetBookmarks(this.ViewModel == null ? null : this.ViewModel.Bookmarks);
      this.SetCapacity(this.ViewModel == null ? null : this.ViewModel.Capacity);
    }

    protected override void StartInternal()
    {
      base.StartInternal();
      // OnStart runs before the static labels are set; the two do not touch the same fields.
      this.OnStart();
      this._titleText.text = ScriptLocalization.TermDefinition.ListOfBookmark;
      this._capacityLabelText.text = ScriptLocalization.TermDefinition.LabelForBookmarkCapacity;
      this._returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
      this._returnButton.Click.Subscribe<ViewEventPattern>(_ =>this.Close());
    }

    private void SetCapacity(Fraction<long> value)
    {
      // A null capacity is skipped, so the readout keeps its previous text.
      if (value == null)
        return;
      this._capacityValueText.text = value.Format();
    }

    private void SetBindingThis(BookmarkDialogModel value)
    {
      // The All toggle is switched on before InitializeTab adds any IsOnChanged subscription for
      // this model.
      this._tabToggles[this.GetTabButtonIndex(ViewBookmarkType.All)].IsOn = true;
      this.InitializeTab(value, ViewBookmarkType.All, ScriptLocalization.TermDefinition.All);
      this.InitializeTab(value, ViewBookmarkType.Favorite, ScriptLocalization.TermDefinition.Favorite);
      this.InitializeTab(value, ViewBookmarkType.Friendly, ScriptLocalization.TermDefinition.Friendly);
      this.InitializeTab(value, ViewBookmarkType.Hostile, ScriptLocalization.TermDefinition.Hostile);
      // SubscribeResult receives the GlobalPosition that a BookmarkContent stored in its Result
      // when its move button was clicked.
      this.DataContextDisposables.Add(this._contentListView.SubscribeResult<GlobalPosition>(x => TaskHelper.StartCoroutine(this.NavigateToFieldPositionIterator(x), (GameObject) null)));
    }

    private IEnumerator NavigateToFieldPositionIterator(GlobalPosition position)
    {
      // The dialog closes first, then the coroutine waits on navigation using this dialog's
      // NavigationToken.
      this.Close();
      yield return this.NavigateToFieldPositionAsync(position, this.NavigationToken, true);
    }

    private void SetBookmarks(IEnumerable<BookmarkContentModel> value)
    {
      // The "no bookmarks" text is shown only when the sequence is empty; otherwise the label is
      // cleared.
      this._contentListText.text = (value.EmptyIfNull<BookmarkContentModel>()).Any<BookmarkContentModel>() ? string.Empty : ScriptLocalization.TermDefinition.NoBookmark;
      this._contentListView.DataContext = value.ToArray<BookmarkContentModel>();
    }

    /// <summary>
    /// Maps a tab type to its toggle's position in _tabToggles, so the serialized toggles must be
    /// ordered All, Favorite, Friendly, Hostile. Any other value falls back to index 0.
    /// </summary>
    private int GetTabButtonIndex(ViewBookmarkType type)
    {
      switch (type)
      {
        case ViewBookmarkType.All:
          return 0;
        case ViewBookmarkType.Favorite:
          return 1;
        case ViewBookmarkType.Friendly:
          return 2;
        case ViewBookmarkType.Hostile:
          return 3;
        default:
          return 0;
      }
    }

    private void InitializeTab(BookmarkDialogModel model, ViewBookmarkType type, string name)
    {
      CommonToggle commonToggle = this._tabToggles[this.GetTabButtonIndex(type)];
      commonToggle.Label = name;
      this.DataContextDisposables.Add(commonToggle.IsOnChanged.Subscribe<bool>(isOn => this.ChangeTab(model, type, isOn)));
    }

    /// <summary>
    /// Only the toggle turning on triggers a reload. The one turning off in the same switch is
    /// ignored, so each tab change rebuilds the list once.
    /// </summary>
    private void ChangeTab(BookmarkDialogModel model, ViewBookmarkType type, bool isOn)
    {
      if (!isOn)
        return;
      model.ChangeTab(type);
    }
  }
}
