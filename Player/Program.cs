// The start: what the engine does for the game on a console. It registers what the scenes hold,
// adds BootstrapPage to a GameObject (as the first scene does), and runs frames until the game
// quits or nothing is left to run. An optional first argument caps the number of frames.
// Input: a line typed on standard input that names an active GameObject sends it a pointer click, as a tap would;
// "name=text" puts the text into the input field named so, as typing would.
// The screen, as text: a line each time a page or dialog opens or closes, naming it; a typed "?" lists what takes a tap
// and the input fields, each under a name that reaches it alone.
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using Belsavio;
using TaskNavigation.Navigatables;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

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
                else if (name.IndexOf('=') > 0) TypeText(name.Substring(0, name.IndexOf('=')), name.Substring(name.IndexOf('=') + 1));
                else Click(name);
            PlayerLoop.Frame();
            ShowScreen();
            Thread.Sleep(16);
        }
        return 0;
    }

    static void Click(string name)
    {
        var target = Find(name);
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

    /// <summary>Puts the text into the input field that the name reaches, as typing would: its value (and its change
    /// event), then the end of the edit.</summary>
    static void TypeText(string name, string text)
    {
        var field = Find(name, TakesText)?.GetComponents<InputField>().FirstOrDefault();
        if (field == null)
        {
            Debug.Log("No active input field named " + name);
            return;
        }
        try
        {
            field.text = text;
            field.onEndEdit.Invoke(field.text);
        }
        catch (System.Exception e) { Debug.LogException(e); }
    }

    static bool TakesTap(GameObject g) => g.GetComponents<IPointerClickHandler>().Any(h => !(h is Behaviour b) || b.enabled);

    static bool TakesText(GameObject g) => g.GetComponents<InputField>().Length > 0;

    /// <summary>The active GameObject that a line names, among those that take a tap (or the given action) where several
    /// share its name: the name, a path from an ancestor's name ("a/b", as the engine's Find takes a path, the ancestor any
    /// one up the hierarchy), or either with the place among the namesakes that it reaches ("b[4]"). A name that no such
    /// object holds reaches the first active object named so, as the engine's Find does.</summary>
    static GameObject Find(string line) => Find(line, TakesTap);

    static GameObject Find(string line, System.Func<GameObject, bool> takes)
    {
        var path = line.Split('/');
        var named = Namesakes(path, path[path.Length - 1], takes);
        var place = Regex.Match(path[path.Length - 1], @"^(.+)\[(\d+)\]$");
        if (named.Count == 0 && place.Success)
        {
            var all = Namesakes(path, place.Groups[1].Value, takes);
            var i = int.Parse(place.Groups[2].Value);
            return i < all.Count ? all[i] : null;
        }
        return named.FirstOrDefault() ?? (path.Length == 1 ? GameObject.Find(line) : null);
    }

    static List<GameObject> Namesakes(string[] path, string name, System.Func<GameObject, bool> takes) =>
        Object.FindObjectsOfType<GameObject>().Where(g => g.name == name && takes(g) && Under(g.transform.parent, path, path.Length - 2)).ToList();

    /// <summary>Whether the path's names up to i stand, in order, among the ancestors from t up.</summary>
    static bool Under(Transform t, string[] path, int i)
    {
        if (i < 0) return true;
        for (; t != null; t = t.parent)
            if (t.gameObject.name == path[i]) return Under(t.parent, path, i - 1);
        return false;
    }

    /// <summary>The names under which the lines reach the objects: its own name where no other object shares it, else
    /// a path from its nearest ancestor whose name no namesake's ancestors hold ("_buildingListView[3]/_hitAreaButton"),
    /// else its place among its namesakes ("_menuButtons[4]").</summary>
    static IEnumerable<string> Names(System.Func<GameObject, bool> takes)
    {
        var objects = Object.FindObjectsOfType<GameObject>().Where(takes).ToList();
        foreach (var group in objects.GroupBy(g => g.name))
        {
            var namesakes = group.ToList();
            for (var i = 0; i < namesakes.Count; i++)
            {
                if (namesakes.Count == 1)
                {
                    yield return group.Key;
                    continue;
                }
                var apart = Ancestors(namesakes[i]).FirstOrDefault(a => namesakes.Count(n => Ancestors(n).Contains(a)) == 1);
                yield return apart != null ? apart + "/" + group.Key : group.Key + "[" + i + "]";
            }
        }
    }

    static IEnumerable<string> Ancestors(GameObject g)
    {
        for (var t = g.transform.parent; t != null; t = t.parent)
            yield return t.gameObject.name;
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

    /// <summary>The names of the active GameObjects that take a tap, as Click finds them, and of the input fields.</summary>
    static void ListTaps()
    {
        System.Console.WriteLine("[screen] taps: " + string.Join(", ", Names(TakesTap).OrderBy(n => n)));
        var inputs = Names(TakesText).OrderBy(n => n).ToList();
        if (inputs.Count > 0) System.Console.WriteLine("[screen] input fields: " + string.Join(", ", inputs));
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
