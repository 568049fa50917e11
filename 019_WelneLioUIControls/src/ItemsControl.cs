using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Reactive.Disposables;
using System.Reactive.Subjects;
using UnityEngine;

namespace WelneLio.UI.Controls
{
    /// <summary>
    /// Makes one item view from its template for each item of its source (its data context), with the item as
    /// the view's data context; an item view's click is raised as ItemClicked and as its own click, its hold as ItemHeld.
    /// A template with no view makes item views that only take a tap, named "list[index]".
    /// </summary>
    public class ItemsControl : CommonView
    {
        [SerializeField]
        GameObject _itemTemplate;

        [SerializeField]
        Transform _itemsContainer;

        IEnumerable _itemsSource;
        readonly List<GameObject> _itemViews = new List<GameObject>();
        readonly SerialDisposable _itemSubscriptions = new SerialDisposable();
        readonly Subject<ItemEventPattern> _itemClicked = new Subject<ItemEventPattern>();
        readonly Subject<ItemEventPattern> _itemHeld = new Subject<ItemEventPattern>();

        public Transform ItemsContainer => _itemsContainer != null ? _itemsContainer : transform;

        public IObservable<ItemEventPattern> ItemClicked => _itemClicked;

        public IObservable<ItemEventPattern> ItemHeld => _itemHeld;

        /// <summary>The item views, in the order of their items.</summary>
        public IEnumerable<GameObject> Items => _itemViews;

        public IEnumerable ItemsSource
        {
            get { return _itemsSource; }
            set
            {
                _itemsSource = value;
                foreach (var view in _itemViews)
                    Destroy(view);
                _itemViews.Clear();
                var subscriptions = new CompositeDisposable();
                _itemSubscriptions.Disposable = subscriptions;
                // A collection that tells of its changes makes the item views again on each change.
                if (value is INotifyCollectionChanged changing)
                {
                    NotifyCollectionChangedEventHandler remake = (sender, e) => ItemsSource = value;
                    changing.CollectionChanged += remake;
                    subscriptions.Add(Disposable.Create(() => changing.CollectionChanged -= remake));
                }
                if (value == null || (_itemTemplate == null && _itemPrefabs == null))
                    return;
                foreach (var item in value)
                {
                    var template = TemplateOf(item);
                    if (template == null)
                        continue;
                    var itemView = Instantiate(template, ItemsContainer);
                    // A template that holds no view (a blank object) makes plain views that take a tap, named after the
                    // list and the item's place in it.
                    if (template.GetComponents<CommonView>().Length == 0)
                    {
                        itemView.AddComponent<CommonTangibleView>();
                        itemView.name = name + "[" + _itemViews.Count + "]";
                    }
                    itemView.SetActive(true);
                    _itemViews.Add(itemView);
                    _viewCreated.OnNext(new ViewCreatedEventPattern(this, itemView));
                    var view = itemView.GetComponent<CommonView>();
                    if (view == null)
                        continue;
                    view.DataContext = item;
                    var clicked = item;
                    subscriptions.Add(view.Click.Subscribe(x =>
                    {
                        OnItemClicked(new ItemEventPattern(x.Sender, clicked));
                        _Click.OnNext(x);
                    }));
                    subscriptions.Add(view.Hold.Subscribe(x => _itemHeld.OnNext(new ItemEventPattern(x.Sender, clicked))));
                }
            }
        }

        protected virtual void OnItemClicked(ItemEventPattern e) => _itemClicked.OnNext(e);

        protected override void SetData(object source)
        {
            base.SetData(source);
            ItemsSource = source as IEnumerable;
        }

        protected override void OnDestroyInternal()
        {
            _itemSubscriptions.Dispose();
            base.OnDestroyInternal();
        }

        GameObject[] _itemPrefabs;

        readonly Subject<ViewCreatedEventPattern> _viewCreated = new Subject<ViewCreatedEventPattern>();

        /// <summary>Raised for each item view made, once it is active and before its data context is set.</summary>
        public IObservable<ViewCreatedEventPattern> ViewCreated => _viewCreated;

        /// <summary>
        /// Sets the item template and the prefabs an item's view is picked from: the first whose view takes the
        /// item's type as its data context type, else the template.
        /// </summary>
        public void ReplacePrefabs(GameObject itemTemplate, GameObject[] prefabs)
        {
            _itemTemplate = itemTemplate;
            _itemPrefabs = prefabs;
        }

        GameObject TemplateOf(object item)
        {
            if (_itemPrefabs != null && item != null)
                foreach (var prefab in _itemPrefabs)
                {
                    var view = prefab != null ? prefab.GetComponent<CommonView>() : null;
                    if (view == null)
                        continue;
                    var type = view is IDataContextType typed ? typed.DataContextType
                        : ((DataContextTypeAttribute)Attribute.GetCustomAttribute(view.GetType(), typeof(DataContextTypeAttribute)))?.SourceType;
                    if (type != null && type.IsInstanceOfType(item))
                        return prefab;
                }
            return _itemTemplate;
        }
    }

    /// <summary>
    /// An items control whose last clicked item is its selected item.
    /// </summary>
    public class Selector : ItemsControl
    {
        public object SelectedItem { get; set; }

        protected override void OnItemClicked(ItemEventPattern e)
        {
            SelectedItem = e.EventArgs.Item;
            base.OnItemClicked(e);
        }
    }

    public class ListView : Selector
    {
    }

    public class VirtualizingGridListView : ListView
    {
    }

    public class VirtualizingVerticalListView : ListView
    {
    }
}
