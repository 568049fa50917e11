/*
 * Checks the WelneLio UI controls by building GameObjects in code and stepping the engine with
 * PlayerLoop.Frame. The checks cover list and content controls that make views for their data,
 * which view class a list picks for an item, press timing, start and initialization, the content
 * cache, data bags found through parents, the lifetime of a data context, and two Belsavio views:
 * the fading mask and the drama shutter. Private serialized fields are filled by reflection
 * through Serialized before a component is used, so the control sees them as if its prefab had
 * been loaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Reactive.Disposables;
using UnityEngine;
using WelneLio.ComponentModel;
using WelneLio.UI.Cache;
using WelneLio.UI.Controls;
using Xunit;

namespace Belsavio.Tests
{
    // 021's Belsavio.ContentControl, ItemsControl and ListView would hide the framework's own here.
    using WelneLio.UI.Controls;

    /// <summary>
    /// Shares the "Engine" collection that EngineCollection defines with parallelization off,
    /// because the frame loop and engine singletons are process-wide.
    /// </summary>
    [Collection("Engine")]
    public class WelneLioUIControlsTests
    {
        /// <summary>
        /// Result is built from DataContext, so clicking the view made for "b" reports "result of
        /// b".
        /// </summary>
        class ResultView : CommonTangibleView, IViewResult<string>
        {
            public string Result => "result of " + DataContext;
        }

        class Composite : MonoBehaviour, IComposite { }

        /// <summary>
        /// Attached records the first attach and the last detach, which lets the data-context test
        /// see the old model let go and the new one taken up.
        /// </summary>
        class Model : AttachableBase
        {
            string _name;
            public string Name { get => _name; set => SetProperty(ref _name, value); }
            public bool Attached;
            protected override void OnFirstAttaching() => Attached = true;
            protected override void OnLastDetaching() => Attached = false;
        }

        /// <summary>
        /// StartAsync hands back Loaded.Task, so the test decides when start ends and can observe
        /// the state in between.
        /// </summary>
        class StartingView : CommonView
        {
            public readonly TaskCompletionSource<bool> Loaded = new TaskCompletionSource<bool>();
            protected override Task StartAsync(CancellationToken ct) => Loaded.Task;
        }

        /// <summary>
        /// The handler casts DataContext and reads Name with no null check, so a null context would
        /// throw a NullReferenceException; the destroy test depends on this.
        /// </summary>
        class ModelView : CommonView
        {
            public string Name;
            protected override void OnDataContextChanged() => Name = ((Model)DataContext).Name;
        }

        /// <summary>
        /// ItemViewBase and ItemView both name Item, and WallItemView names WallItem, so the list
        /// has to choose the most derived match. RowView and RowContent both name Row, but only
        /// RowView sits in this class beside RowsHolder.
        /// </summary>
        class Item { }
        class WallItem : Item { }
        [WelneLio.DataContextType(typeof(Item))] class ItemViewBase : CommonTangibleView { }
        [WelneLio.DataContextType(typeof(Item))] class ItemView : ItemViewBase { }
        [WelneLio.DataContextType(typeof(WallItem))] class WallItemView : ItemViewBase { }
        public class Row { }
        [WelneLio.DataContextType(typeof(Row))] class RowView : CommonTangibleView { }
        class RowsHolder : CommonView { }

        /// <summary>Sets a serialized field, as loading the view's prefab does.</summary>
        static T Serialized<T>(T control, Type declaring, string field, object value)
        {
            // The field is looked up on the declaring type because GetField with NonPublic does
            // not find a base class's private fields through a derived type; _itemTemplate, for
            // example, belongs to ItemsControl, not ListView.
            declaring.GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(control, value);
            return control;
        }

        [Fact]
        public void ListMakesAViewPerItemAndAClickedItemGivesItsResult()
        {
            // The template already carries a ResultView, so each item's copy arrives with its view
            // and only needs its DataContext.
            var template = new GameObject("item", typeof(ResultView));
            var list = Serialized(new GameObject("list").AddComponent<ListView>(), typeof(ItemsControl), "_itemTemplate", template);
            var results = new List<string>();
            // Subscribing before the data arrives means every later result is caught.
            list.ViewResultAsObservable<string>().Subscribe(results.Add);

            list.DataContext = new[] { "a", "b" };
            var views = list.ItemsContainer.GetComponentsInChildren<ResultView>();
            Assert.Equal(new object[] { "a", "b" }, Array.ConvertAll(views, v => v.DataContext));

            // A null event argument is enough here. The click is expected both to select "b" and
            // to push exactly one result.
            views[1].OnPointerClick(null);
            Assert.Equal("b", list.SelectedItem);
            Assert.Equal(new[] { "result of b" }, results);
        }

        [Fact]
        public void ATemplateWithNoViewMakesForAnItemTheMostDerivedViewThatNamesItsType()
        {
            // This template has no view component, so the list must add the view class matching
            // each item's type and name each copy "list[index]".
            var list = Serialized(new GameObject("list").AddComponent<ListView>(), typeof(ItemsControl), "_itemTemplate", new GameObject("item"));
            var items = new[] { new Item(), new WallItem() };

            list.DataContext = items;
            var views = list.Items.Select(x => x.GetComponent<CommonView>()).ToArray();
            Assert.Equal(new[] { typeof(ItemView), typeof(WallItemView) }, views.Select(x => x.GetType()));
            Assert.Equal(items, views.Select(x => x.DataContext));
            Assert.Equal(new[] { "list[0]", "list[1]" }, views.Select(x => x.name));
        }

        [Fact]
        public void OfTwoViewsThatNameAnItemAListMakesTheOneBesideTheViewThatHoldsIt()
        {
            var holder = new GameObject("holder").AddComponent<RowsHolder>();
            var list = Serialized(new GameObject("list").AddComponent<ListView>(), typeof(ItemsControl), "_itemTemplate", new GameObject("item"));
            // The list sits under a RowsHolder, and the view chosen for Row is expected to be the
            // one declared with that holder.
            list.transform.SetParent(holder.transform);

            list.DataContext = new[] { new Row() };
            Assert.IsType<RowView>(list.Items.Single().GetComponent<CommonView>());
        }

        [Fact]
        public void ContentControlHandsItsContextToItsContent()
        {
            var content = new GameObject("content").AddComponent<ResultView>();
            // _content is private to ContentControl, so that type is passed to Serialized.
            var control = Serialized(new GameObject("control").AddComponent<ContentControl>(), typeof(ContentControl), "_content", content);
            var senders = new List<object>();
            // The sender is recorded so the test can check the click came from the content view,
            // not from the control.
            control.Click.Subscribe(x => senders.Add(x.Sender));

            control.DataContext = "c";
            content.OnPointerClick(null);
            Assert.Equal("c", content.DataContext);
            Assert.Equal(new object[] { content }, senders);
        }

        [Fact]
        public void ALongPressIsAHoldAndNoShortClick()
        {
            // A bare CommonTangibleView with no data. Only its Hold and ShortClick streams are
            // watched.
            var view = new GameObject("tangible").AddComponent<CommonTangibleView>();
            var events = new List<string>();
            view.Hold.Subscribe(_ => events.Add("hold"));
            view.ShortClick.Subscribe(_ => events.Add("short"));
            void Press(int milliseconds)
            {
                // The press starts on a fresh frame: the engine's time is the frame's.
                PlayerLoop.Frame();
                view.OnPointerDown(null);
                Thread.Sleep(milliseconds);
                // Another frame after the sleep lets engine time move forward by the time that
                // passed. Without it, Press(600) would look instantaneous.
                PlayerLoop.Frame();
                view.OnPointerUp(null);
                // The click follows the release, in the order the event system uses. After a hold
                // it must not also produce a short click.
                view.OnPointerClick(null);
            }

            // A zero-length press is expected to be short and a 600 ms press a hold, so the hold
            // threshold lies between these two.
            Press(0);
            Press(600);
            Assert.Equal(new[] { "short", "hold" }, events);
        }

        [Fact]
        public void AViewIsInitializedOnceItsStartHasEnded()
        {
            var view = new GameObject("starting").AddComponent<StartingView>();
            // A single frame runs Start. IsStarted is then true while InitializedTask still waits
            // on StartAsync.
            PlayerLoop.Frame();
            Assert.True(view.IsStarted);
            Assert.False(view.InitializedTask.IsCompleted);

            // Finishing Loaded is expected to complete InitializedTask straight away, with no
            // further frame.
            view.Loaded.SetResult(true);
            Assert.True(view.InitializedTask.IsCompleted);
        }

        [Fact]
        public void AReleasedContentIsHandedOutAgainForItsKeyOnly()
        {
            var loads = new List<int>();
            var prefab = new GameObject("prefab").transform;
            // The loader records each key it loads and always returns the same prefab. The second
            // argument is the transform where released content is kept.
            var cache = new ContentCacheMap<int, Transform>((key, ct) => { loads.Add(key); return Task.FromResult(prefab); }, new GameObject("cache").transform);
            var parent = new GameObject("parent");

            // The loader's task is already complete, so .Result returns without running any
            // frames.
            var first = cache.GetContentAsync(1, parent, default).Result;
            cache.ReleaseContent(1, first);
            Assert.False(first.gameObject.activeSelf);
            // Another key must not receive the released instance and causes a new load.
            Assert.NotSame(first, cache.GetContentAsync(2, parent, default).Result);
            Assert.Same(first, cache.GetContentAsync(1, parent, default).Result);
            // Only keys 1 and 2 were loaded: reusing key 1's instance does not call the loader
            // again.
            Assert.Equal(new[] { 1, 2 }, loads);
            Assert.Same(parent.transform, first.parent);
        }

        [Fact]
        public void DataBagValueIsFoundThroughTheCompositeParentUntilRemoved()
        {
            var parent = new GameObject("parent").AddComponent<Composite>();
            var child = new GameObject("child").AddComponent<Composite>();
            child.transform.SetParent(parent.transform);

            // The returned handle undoes the set, and the child finds the value through its
            // Composite parent until that happens.
            var set = parent.SetDataBagValue("kept");
            Assert.Equal("kept", child.GetDataBagValue<string>());
            set.Dispose();
            Assert.Null(child.GetDataBagValue<string>());
        }

        [Fact]
        public void NewDataContextEndsWhatTheOldOneStarted()
        {
            var view = new GameObject("view").AddComponent<ContentControl>();
            var old = new Model();
            var changed = new List<string>();
            view.SourcePropertyChangedEvent.Subscribe(x => changed.Add(x.EventArgs.PropertyName));
            view.DataContext = old;
            // The token and the disposable are taken while old is the context, so the test can see
            // both ended by the switch.
            var token = view.CancelOnUnsubscribed;
            var disposed = false;
            view.DataContextDisposables.Add(Disposable.Create(() => disposed = true));

            old.Name = "before";
            Assert.True(old.Attached);
            var next = new Model();
            view.DataContext = next;
            // This change is made after the switch and must not reach the view; only the first
            // "Name" is recorded.
            old.Name = "after";
            Assert.Equal(new[] { "Name" }, changed);
            Assert.True(token.IsCancellationRequested && disposed);
            Assert.True(next.Attached && !old.Attached);
        }

        // A fading mask whose outer clip is off in the inspector keeps it off once it starts.
        [Fact]
        public void AFadingMaskKeepsTheOuterClipItsInspectorSets()
        {
            var mask = new GameObject("mask");
            // The object is inactive while fields are set. Unity delays Awake on an inactive
            // GameObject, so the mask wakes with its blur size and materials in place.
            mask.SetActive(false);
            var alpha = mask.AddComponent<Belsavio.AlphaRectMask2D>();
            Serialized(alpha, typeof(Belsavio.AlphaRectMask2D), "_blurSize", new Vector4(8, 8, 8, 8));
            Serialized(alpha, typeof(Belsavio.AlphaRectMask2D), "_defaultMaterial", new Material());
            Serialized(alpha, typeof(Belsavio.AlphaRectMask2D), "_highlightedMaterial", new Material());
            // A child Image gives the mask a graphic to clip.
            new GameObject("image").AddComponent<UnityEngine.UI.Image>().transform.SetParent(mask.transform);
            mask.SetActive(true);
            PlayerLoop.Frame();
            // _outerClip is never set, so it keeps its default false, and the frame that starts
            // the mask is expected to leave it false.
            Assert.False((bool)typeof(Belsavio.AlphaRectMask2D).GetField("_outerClip", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(alpha));
        }

        // A drama's slide close shutter slides in the slide shutter, not the iris one.
        [Fact]
        public void ASlideCloseShutterShowsTheSlideShutter()
        {
            var shutters = new[] { "fade", "slide", "iris" }.Select(x => new GameObject(x).AddComponent<RectTransform>()).ToList();
            // Every shutter starts hidden, so an active one can only have been shown by the call.
            shutters.ForEach(x => x.gameObject.SetActive(false));
            var holder = new GameObject("shutter");
            holder.SetActive(false);
            // The shutter list is ordered fade, slide, iris, so index 1 is slide and index 2 is
            // iris.
            var view = Serialized(holder.AddComponent<Belsavio.Common.Drama.DramaShutterView>(), typeof(Belsavio.Common.Drama.DramaShutterView), "_shutters", shutters);
            Serialized(view, typeof(Belsavio.Common.Drama.DramaShutterView), "_canvasGroup", holder.AddComponent<CanvasGroup>());
            holder.SetActive(true);

            // The task is not awaited. The assertions expect the right shutter to be shown
            // synchronously, before the call's first await.
            view.CloseShutterAsync(new Belsavio.DataModels.DramaActionCloseShutter(0, Belsavio.DataModels.ShutterType.Wipe, null), CancellationToken.None);
            Assert.True(shutters[1].gameObject.activeSelf);
            Assert.False(shutters[2].gameObject.activeSelf);
        }

        [Fact]
        public void ADestroyedViewEndsItsSubscriptionsThoughItsContextHandlerTakesNoNull()
        {
            var view = new GameObject("view").AddComponent<ModelView>();
            view.DataContext = new Model();
            var disposed = false;
            view.Disposables.Add(Disposable.Create(() => disposed = true));

            // DestroyImmediate tears the view down at once. Its Disposables are expected to be
            // disposed even though OnDataContextChanged cannot take a null context.
            UnityEngine.Object.DestroyImmediate(view.gameObject);
            Assert.True(disposed);
        }
    }
}

namespace Belsavio.Tests.Rows
{
    // A view of the same item type as WelneLioUIControlsTests.RowView, in another namespace.
    [WelneLio.DataContextType(typeof(WelneLioUIControlsTests.Row))]
    class RowContent : WelneLio.UI.Controls.CommonTangibleView { }
}
