using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Subjects;
using System.Reflection;
using UnityEngine;

namespace WelneLio.UI.Controls
{
    /// <summary>
    /// Makes one item view from its template for each item of its source (its data context), with the item as
    /// the view's data context; an item view's click is raised as ItemClicked and as its own click, its hold as ItemHeld.
    /// A template with no view makes, for an item, the view that the code names for the item's type (its DataContextType),
    /// else a view that only takes a tap, named "list[index]".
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
                    // A template that holds no view (a blank object) stands for the prefab of the view that the code names
                    // for the item's type, made as a prefab that is not shipped; where the code names none, a plain view
                    // that takes a tap. Either is named after the list and the item's place in it.
                    var blank = template.GetComponents<CommonView>().Length == 0;
                    var viewType = blank ? ViewTypeOf(item, holderNamespace: HolderNamespace) : null;
                    var itemView = viewType != null ? Instantiate(((Component)Resources.Load(viewType.Name, viewType)).gameObject, ItemsContainer)
                        : Instantiate(template, ItemsContainer);
                    if (blank)
                    {
                        if (viewType == null)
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
                    subscriptions.Add(view.Click.Subscribe(x =>
                    {
                        OnItemClicked(new ItemEventPattern(x.Sender, item));
                        _Click.OnNext(x);
                    }));
                    subscriptions.Add(view.Hold.Subscribe(x => _itemHeld.OnNext(new ItemEventPattern(x.Sender, item))));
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

        static Type DataContextTypeOf(Type viewType) =>
            ((DataContextTypeAttribute)Attribute.GetCustomAttribute(viewType, typeof(DataContextTypeAttribute)))?.SourceType;

        static readonly Dictionary<Type, List<Type>> ViewTypes = new Dictionary<Type, List<Type>>();

        /// <summary>The namespace of the view that holds the list (the nearest one above it).</summary>
        string HolderNamespace
        {
            get
            {
                var holder = transform.parent != null ? transform.parent.GetComponentInParent<CommonView>() : null;
                return holder != null ? holder.GetType().Namespace : null;
            }
        }

        /// <summary>
        /// The view that the code names for the item's type: of the views whose DataContextType takes the item, the one
        /// no other of them derives from, and of several such, the one whose data context type is the closest to the
        /// item's (where several are as close, the one whose name holds a word of the holder's name (other than its kind's),
        /// else the one named after the item's model, else the one in the namespace of the view that holds the list); null
        /// where none does.
        /// </summary>
        internal static Type ViewTypeOf(object item, string holder = null, string holderNamespace = null)
        {
            var views = ViewTypesOf(item);
            var words = System.Text.RegularExpressions.Regex.Matches(holder ?? "", "[A-Z]?[a-z]+").Select(w => w.Value.ToLowerInvariant())
                .Where(w => w != "content" && w != "control").ToList();
            var named = views.Where(t => words.Any(w => t.Name.ToLowerInvariant().Contains(w))).ToList();
            var beside = views.Where(t => t.Namespace == holderNamespace).ToList();
            return views.Count == 1 ? views[0] : named.Count == 1 ? named[0]
                : views.SingleOrDefault(t => t.Name + "Model" == item.GetType().Name) ?? (beside.Count == 1 ? beside[0] : null);
        }

        /// <summary>The views of ViewTypeOf before the name decides among several as close.</summary>
        static List<Type> ViewTypesOf(object item)
        {
            if (item == null)
                return new List<Type>();
            var itemType = item.GetType();
            lock (ViewTypes)
            {
                if (ViewTypes.TryGetValue(itemType, out var found))
                    return found;
                var candidates = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic)
                    .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
                    .Where(t => typeof(CommonView).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters && DataContextTypeOf(t)?.IsAssignableFrom(itemType) == true)
                    .ToList();
                int Distance(Type type)
                {
                    var n = 0;
                    for (var t = itemType; t != null; t = t.BaseType, n++)
                        if (t == type)
                            return n;
                    return int.MaxValue;
                }
                var views = candidates.Where(t => !candidates.Any(c => c != t && t.IsAssignableFrom(c))).ToList();
                return ViewTypes[itemType] = views.Where(t => Distance(DataContextTypeOf(t)) == views.Min(v => Distance(DataContextTypeOf(v)))).ToList();
            }
        }

        GameObject TemplateOf(object item)
        {
            if (_itemPrefabs != null && item != null)
                foreach (var prefab in _itemPrefabs)
                {
                    var view = prefab != null ? prefab.GetComponent<CommonView>() : null;
                    if (view == null)
                        continue;
                    var type = view is IDataContextType typed ? typed.DataContextType : DataContextTypeOf(view.GetType());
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
