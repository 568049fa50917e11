using System;
using System.Collections;
using System.Reactive;
using System.Reactive.Subjects;
using UnityEngine;

namespace WelneLio.UI.Controls
{
    /// <summary>
    /// A window over a longer list of items, moved a step at a time.
    /// </summary>
    public interface IRangeDataSource
    {
        /// <summary>The items in the window.</summary>
        IList Items { get; }

        bool IsFrontEnd { get; }

        /// <summary>Widens the window towards the items not shown yet.</summary>
        void MoveFront();
    }

    /// <summary>
    /// Shows its source's items in its items panel; a refresh (the swipe) moves the source a step and shows the
    /// items again, between Refreshing and Refreshed.
    /// </summary>
    public class SwipeRefreshRangeControl : CommonView
    {
        [SerializeField]
        ItemsControl _itemsPanel;

        IRangeDataSource _itemsSource;
        readonly Subject<Unit> _refreshing = new Subject<Unit>();
        readonly Subject<Unit> _refreshed = new Subject<Unit>();

        public ItemsControl ItemsPanel => _itemsPanel;

        public IObservable<Unit> Refreshing => _refreshing;

        public IObservable<Unit> Refreshed => _refreshed;

        public IRangeDataSource ItemsSource
        {
            get { return _itemsSource; }
            set
            {
                _itemsSource = value;
                ShowItems();
            }
        }

        public void Refresh()
        {
            if (_itemsSource == null || _itemsSource.IsFrontEnd)
                return;
            _refreshing.OnNext(Unit.Default);
            _itemsSource.MoveFront();
            ShowItems();
            _refreshed.OnNext(Unit.Default);
        }

        void ShowItems()
        {
            if (_itemsPanel != null)
                _itemsPanel.ItemsSource = _itemsSource?.Items;
        }
    }
}
