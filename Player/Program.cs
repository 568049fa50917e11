// The start: what the engine does for the game on a console. It registers what the scenes hold,
// adds BootstrapPage to a GameObject (as the first scene does), and runs frames until the game
// quits or nothing is left to run. An optional first argument caps the number of frames.
using System.Threading;
using Belsavio;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    static int Main(string[] args)
    {
        var maxFrames = args.Length > 0 ? int.Parse(args[0]) : int.MaxValue;
        SceneManager.Register("_Base", BaseScene);
        new GameObject("BootstrapPage").AddComponent<BootstrapPage>();
        for (var frame = 0; frame < maxFrames && !PlayerLoop.QuitRequested && !(frame > 0 && PlayerLoop.IsIdle); frame++)
        {
            PlayerLoop.Frame();
            Thread.Sleep(16);
        }
        return 0;
    }

    /// <summary>What the scene "_Base" holds: a GameObject with MainScene, once MainScene is in the build.</summary>
    static void BaseScene()
    {
    }
}
