/*
 * The bookmark list page. It shows the capacity, the list of BookmarkContentModel items and four
 * filter tabs (All, Favorite, Friendly, Hostile). Turning a tab on calls the model's ChangeTab,
 * and the model's "Bookmarks" and "Capacity" notifications redraw the list and the counter.
 * Choosing a list item yields a GlobalPosition that is used to navigate to the field.
 * AwaitRunToEnd completes on the back button, which BookmarkNavigator uses to leave the page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio.Common;
using WelneLio.UI.Controls;
using WelneLio;
using Belsavio.Controls;
using Belsavio.DataModels;
using UnityEngine;
using UnityEngine.UI;
using TaskNavigation.Behaviours;

#pragma warning disable 0219, 0414

namespace Belsavio.Pages.Bookmark
{
    
    [DataContextType(typeof(BookmarkPageModel))]
    public class BookmarkPage : PageViewBase<MainScene>, IComposite, IDataContextType, IGlobalPositionUser
    {
        [SerializeField] private Text _titleText;
        [SerializeField] private Text _capacityLabelText;
        [SerializeField] private Text _capacityValueText;
        [SerializeField] private Text _contentListText;
        [SerializeField] private VirtualizingGridListView _contentListView;
        [SerializeField] private List<CommonToggle> _tabToggles;
        [SerializeField] private CommonButton _returnButton;

        Type IDataContextType.DataContextType
        {
            get { return typeof (BookmarkPageModel); }
        }

        public BookmarkPageModel ViewModel
        {
            get { return (BookmarkPageModel) DataContext; }
        }

        void OnStart()
        {
            /* DataContextRootであるのでのDataContextの変更は監視する必要がある */
            DataContextChanged.Subscribe(dc =>
            {
                // Unlike the edit dialog, a null context is skipped here before any binding.
                if (ViewModel == null) return;
                SetBindingThis(ViewModel);
                SetBookmarks(ViewModel?.Bookmarks);
                SetCapacity(ViewModel?.Capacity);
            });

            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case "Bookmarks":
                        SetBookmarks(ViewModel?.Bookmarks);
                        break;
                    case "Capacity":
                        SetCapacity(ViewModel?.Capacity);
                        break;
                }
            });

            /* BookmarkPageModelがViewModelで直接設定された場合に対応 */
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetBookmarks(ViewModel?.Bookmarks);
                SetCapacity(ViewModel?.Capacity);
            }
        }
    
        protected override void StartInternal ()
        {
            // OnStart runs before the labels are set, so the tab labels from InitializeTab are in
            // place before the title texts.
            OnStart();
            _titleText.text = ScriptLocalization.TermDefinition.ListOfBookmark;
            _capacityLabelText.text = ScriptLocalization.TermDefinition.LabelForBookmarkCapacity;
            _returnButton.Label = ScriptLocalization.TermDefinition_Common.Back.InsertAutoSpacing();
        }

        void SetCapacity(Fraction<long> value)
        {
            // A null capacity leaves the previous text shown.
            if (value == null) return;
            _capacityValueText.text = value.Format();
        }

        void SetBindingThis(BookmarkPageModel value)
        {
            // All is turned on before the tab subscriptions below exist, so this reset does not go
            // through ChangeTab from these handlers.
            _tabToggles[GetTabButtonIndex(ViewBookmarkType.All)].IsOn = true;
            InitializeTab(value, ViewBookmarkType.All, ScriptLocalization.TermDefinition.All);
            InitializeTab(value, ViewBookmarkType.Favorite, ScriptLocalization.TermDefinition.Favorite);
            InitializeTab(value, ViewBookmarkType.Friendly, ScriptLocalization.TermDefinition.Friendly);
            InitializeTab(value, ViewBookmarkType.Hostile, ScriptLocalization.TermDefinition.Hostile);

            // The chosen list result is taken as a GlobalPosition and used to navigate to that
            // field position, cancelled by the page's navigation token.
            DataContextDisposables.Add(_contentListView.SubscribeResult<GlobalPosition>(x => this.NavigateToFieldPositionAsync(x, NavigationToken)));
        }

        void SetBookmarks(IEnumerable<BookmarkContentModel> value)
        {
            // A null or empty sequence shows the NoBookmark text and gives the list an empty
            // array.
            _contentListText.text = value.EmptyIfNull().Any() ? string.Empty : ScriptLocalization.TermDefinition.NoBookmark;
            _contentListView.ItemsSource = value.EmptyIfNull().ToArray();
        }

        /// <summary>
        /// Must match the order of _tabToggles; an unknown type falls back to index 0, the All tab.
        /// </summary>
        int GetTabButtonIndex(ViewBookmarkType type)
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

        void InitializeTab(BookmarkPageModel model, ViewBookmarkType type, string name)
        {
            var toggle = _tabToggles[GetTabButtonIndex(type)];
            toggle.Label = name;
            DataContextDisposables.Add(toggle.IsOnChanged.Subscribe(isOn =>
            {
                ChangeTab(model, type, isOn);
            }));
        }

        void ChangeTab(BookmarkPageModel model, ViewBookmarkType type, bool isOn)
        {
            // Only the toggle being turned on triggers a change, so a tab switch calls ChangeTab
            // once, for the new tab.
            if (isOn)
                model.ChangeTab(type);
        }

        public Task AwaitRunToEnd(CancellationToken ct)
        {
            // Completes on the first back click, or when ct is cancelled.
            _returnButton.Sound = SoundEffectNames.Cancel;
            return _returnButton.Click.ToFirstTask(ct);
        }

    }

}
