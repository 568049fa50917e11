/*
 * Tests WelneLio helpers that talk to the engine: PlayerPrefs-backed storage, text loaded from
 * Resources, coroutines and tweens run as tasks, DataBinder keeping an ItemsHolder in step with an
 * ObservableCollection, singleton wake order, and a component lookup that refreshes a cached
 * reference. Tests that need frames go through RunFrames, which steps PlayerLoop with no
 * synchronization context and restores the test thread's context afterwards. EngineCollection
 * makes these and the UI control tests run alone, because the engine's state is shared across the
 * process.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using UIData;
using UnityEngine;
using WelneLio;
using WelneLio.Resource.Unity;
using WelneLio.Storage;
using WelneLio.Timeline.Unity;
using Xunit;

namespace Belsavio.Tests
{
    /// <summary>The engine's loop and singletons are process-wide: these tests run alone, after the others.</summary>
    [CollectionDefinition("Engine", DisableParallelization = true)]
    public class EngineCollection { }

    /// <summary>
    /// A thread's synchronization context set until disposed, then the one it found given back: a test that hands xunit
    /// back the engine's context (which the frames leave on a thread that had none) can leave xunit's wait for the test's
    /// work in the engine's queue, which no frame runs once the test has returned.
    /// </summary>
    sealed class SynchronizationContextScope : IDisposable
    {
        /// <summary>
        /// A field initializer runs before the constructor body, so the previous context is
        /// captured before the new one replaces it.
        /// </summary>
        readonly SynchronizationContext _found = SynchronizationContext.Current;

        public SynchronizationContextScope(SynchronizationContext context) => SynchronizationContext.SetSynchronizationContext(context);

        public void Dispose() => SynchronizationContext.SetSynchronizationContext(_found);
    }

    [Collection("Engine")]
    public class WelneLioUnityTests
    {
        class ItemView : MonoBehaviour { public string Text; }

        /// <summary>
        /// Runs at most 1000 frames with at least 1 ms sleep each. It returns quietly if the task
        /// is still unfinished, leaving the caller's assertions to fail.
        /// </summary>
        static void RunFrames(Task task)
        {
            // As in Player, the frames run from a thread with no context (the frames' coroutine runner keeps the context it starts
            // on, and the test's is gone after the test); the test's comes back once they are run.
            using (new SynchronizationContextScope(null))
                for (var i = 0; i < 1000 && !task.IsCompleted; i++) { PlayerLoop.Frame(); Thread.Sleep(1); }
        }

        [Fact]
        public void PlayerPrefsStorageKeepsWhatWasWritten()
        {
            var storage = new PlayerPrefsStorage("test").OpenFolder("folder");
            // The writer is disposed before reading, so the text is written out before it is
            // opened again.
            using (var writer = new StreamWriter(storage.OpenWrite("file"))) writer.Write("kept");
            using (var reader = new StreamReader(storage.OpenRead("file"))) Assert.Equal("kept", reader.ReadToEnd());
            storage.Delete("file");
            Assert.False(storage.Exists("file"));
        }

        [Fact]
        public async Task ShippedTextLoadsAsString()
        {
            // StringResourceProvider wraps the Resources provider and turns the asset into a
            // string. That string is expected to be a tab-separated table that starts with a
            // "Term" column.
            var text = await new StringResourceProvider(new UnityResourcesResourceProvider()).LoadAsync<string>("I2Languages");
            Assert.StartsWith("Term\t", text);
        }

        [Fact]
        public void CoroutineRunsAsTaskOneStepAFrame()
        {
            var frames = new List<int>();
            // Time.frameCount is recorded at each of the three steps, so three distinct counts
            // mean every step ran on its own frame.
            IEnumerator Steps() { for (var i = 0; i < 3; i++) { frames.Add(Time.frameCount); yield return null; } }
            var task = TaskHelper.StartCoroutine(Steps());
            RunFrames(task);
            Assert.True(task.IsCompletedSuccessfully);
            Assert.Equal(3, new HashSet<int>(frames).Count);
        }

        [Fact]
        public void TweenMovesTheObjectToItsTarget()
        {
            var go = new GameObject("tweened");
            // The tween lasts 0.05 s, which fits well within RunFrames' budget. The x position is
            // then compared to three decimal places.
            var task = go.TweenPositionAsync(0.05f, new Vector3(10, 0, 0));
            RunFrames(task);
            Assert.Equal(10f, go.transform.localPosition.x, 3);
        }

        [Fact]
        public void DataBinderFollowsTheList()
        {
            var items = new ObservableCollection<string> { "a" };
            var views = new ItemsHolder<ItemView>();
            // The first lambda makes a view for each new item. The second writes the new item's
            // text into the view it updates.
            DataBinder.New(items, views, (item, index) => new GameObject().AddComponent<ItemView>(),
                (oldItem, newItem, index, property, view) => view.Text = newItem);
            items.Add("b");
            // Add then RemoveAt(0) turns a, b into b, so one view holding "b" must remain.
            items.RemoveAt(0);
            Assert.Equal(new[] { "b" }, System.Linq.Enumerable.Select(views, v => v.Text));
        }

        [Fact]
        public void DataBinderFollowsAMovedItemAndAClearedList()
        {
            var items = new ObservableCollection<string> { "a", "b", "c" };
            var views = new ItemsHolder<ItemView>();
            DataBinder.New(items, views, (item, index) => new GameObject().AddComponent<ItemView>(),
                (oldItem, newItem, index, property, view) => view.Text = newItem);
            // Move(0, 2) turns a, b, c into b, c, a. The views must follow the same order, and
            // after Clear and Add only "d" should remain.
            items.Move(0, 2);
            Assert.Equal(new[] { "b", "c", "a" }, System.Linq.Enumerable.Select(views, v => v.Text));
            items.Clear();
            items.Add("d");
            Assert.Equal(new[] { "d" }, System.Linq.Enumerable.Select(views, v => v.Text));
        }

        class Single : SingletonBehaviour<Single> { public bool Woke; protected override void AwakeInternal() => Woke = true; }
        /// <summary>
        /// Asker's Awake asks for Single.Instance, possibly before Single's own Awake has run.
        /// </summary>
        class Asker : MonoBehaviour { void Awake() => _ = Single.Instance; }

        [Fact]
        public void ASingletonAskedForBeforeItWakesStillWakes()
        {
            var go = new GameObject("singleton");
            // Keeping the object inactive holds back both Awakes until SetActive(true).
            go.SetActive(false);
            go.AddComponent<Asker>();
            var single = go.AddComponent<Single>();
            go.SetActive(true);
            Assert.Same(single, Single.Instance);
            Assert.True(single.Woke);
            Assert.True(single.enabled);
            // The singleton is destroyed so its process-wide instance does not carry into other
            // tests.
            UnityEngine.Object.DestroyImmediate(go);
        }

        class Found : MonoBehaviour { }

        [Fact]
        public void FindIfNullSearchesAgainOnceTheCachedComponentIsDestroyed()
        {
            Found cached = null;
            var first = new GameObject("first").AddComponent<Found>();
            Assert.Same(first, WelneLio.Support.Unity.ComponentHelper.FindIfNull(ref cached));
            // After DestroyImmediate, cached still refers to the destroyed component, which
            // Unity's overloaded == treats as null. FindIfNull is expected to search again and
            // return the second one.
            UnityEngine.Object.DestroyImmediate(first.gameObject);
            var second = new GameObject("second").AddComponent<Found>();
            Assert.Same(second, WelneLio.Support.Unity.ComponentHelper.FindIfNull(ref cached));
            UnityEngine.Object.DestroyImmediate(second.gameObject);
        }
    }
}
