// The start: what the engine does for the game on a console. It registers what the scenes hold,
// adds BootstrapPage to a GameObject (as the first scene does), and runs frames until the game
// quits or nothing is left to run. An optional first argument caps the number of frames.
// Input: a line typed on standard input that names an active GameObject sends it a pointer click, as a tap would.
// The screen, as text: a line each time a page or dialog opens or closes, naming it; a typed "?" lists what takes a tap.
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Belsavio;
using TaskNavigation.Navigatables;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

static class Program
{
    static int Main(string[] args)
    {
        var maxFrames = args.Length > 0 ? int.Parse(args[0]) : int.MaxValue;
        SceneManager.Register("_Base", BaseScene);
        new GameObject("BootstrapPage").AddComponent<BootstrapPage>();
        var lines = new ConcurrentQueue<string>();
        new Thread(() => { for (string line; (line = System.Console.ReadLine()) != null;) lines.Enqueue(line.Trim()); }) { IsBackground = true }.Start();
        for (var frame = 0; frame < maxFrames && !PlayerLoop.QuitRequested && !(frame > 0 && PlayerLoop.IsIdle); frame++)
        {
            while (lines.TryDequeue(out var name))
                if (name == "?") ListTaps();
                else Click(name);
            PlayerLoop.Frame();
            ShowScreen();
            Thread.Sleep(16);
        }
        return 0;
    }

    static void Click(string name)
    {
        var target = GameObject.Find(name);
        if (target == null)
        {
            Debug.Log("No active GameObject named " + name);
            return;
        }
        // An exception in a click's handler is logged, as the engine's event system logs it, and the run goes on.
        foreach (var handler in target.GetComponents<IPointerClickHandler>())
            try { handler.OnPointerClick(new PointerEventData()); }
            catch (System.Exception e) { Debug.LogException(e); }
    }

    static readonly HashSet<NavigatableBase> Shown = new HashSet<NavigatableBase>();

    /// <summary>A line for each page or dialog that opened or closed since the last frame.</summary>
    static void ShowScreen()
    {
        var now = Object.FindObjectsOfType<NavigatableBase>();
        foreach (var view in Shown.Where(v => !now.Contains(v)).ToArray())
        {
            Shown.Remove(view);
            System.Console.WriteLine($"[screen] {Kind(view)} closed: {view.GetType().Name}");
        }
        foreach (var view in now.Where(v => !Shown.Contains(v)))
        {
            Shown.Add(view);
            System.Console.WriteLine($"[screen] {Kind(view)} opened: {view.GetType().Name}");
        }
    }

    static string Kind(NavigatableBase view) => view is DialogBase ? "dialog" : "page";

    /// <summary>The names of the active GameObjects that take a tap, as Click finds them.</summary>
    static void ListTaps()
    {
        var names = Object.FindObjectsOfType<GameObject>()
            .Where(g => g.GetComponents<IPointerClickHandler>().Any(h => !(h is Behaviour b) || b.enabled))
            .Select(g => g.name).Distinct().OrderBy(n => n);
        System.Console.WriteLine("[screen] taps: " + string.Join(", ", names));
    }

    /// <summary>What the scene "_Base" holds: a GameObject with MainScene, its serialized fields holding blank objects
    /// (the scene's own objects are not shipped). The scene names its script, as here, so a build without it still runs.</summary>
    static void BaseScene()
    {
        var mainScene = typeof(BootstrapPage).Assembly.GetType("Belsavio.Pages.MainScene");
        if (mainScene == null)
        {
            Debug.Log("The scene _Base holds MainScene, which is not in the build");
            return;
        }
        var scene = (Component)Resources.Load("_Base", mainScene);
        // The scene's four canvases: background, pages, dialogs, overlay.
        mainScene.GetField("_canvases", BindingFlags.Instance | BindingFlags.NonPublic)
            .SetValue(scene, Enumerable.Range(0, 4).Select(i => new GameObject("Canvas" + i).AddComponent<Canvas>()).ToArray());
        // The scene's two loading animators, each on a canvas group: the page fade and the sync spinner.
        mainScene.GetField("_loadingAnimators", BindingFlags.Instance | BindingFlags.NonPublic)
            .SetValue(scene, new[] { "PageLoading", "SyncLoading" }.Select(n => new GameObject(n, typeof(CanvasGroup)).AddComponent<Animator>()).ToList());
        // The scene's page panel, the size of the screen.
        ((GameObject)mainScene.GetProperty("PagePanel").GetValue(scene)).GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.width, Screen.height);
        // The scene's background camera, which the title view finds by its tag.
        new GameObject("BackgroundCamera") { tag = "BackgroundCamera" }.AddComponent<Camera>();
        // The scene's URL-scheme receiver, which the protocol activation finds by its name.
        new GameObject("UrlSchemeReceiver").AddComponent<Belsavio.Platforms.UrlSchemeReceiver>();
        scene.gameObject.SetActive(true);
    }
}
