// Stand-in for the game engine: the frame loop a host drives (PlayerLoop.Frame), coroutines, Time.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace UnityEngine
{
    /// <summary>The host's handle on the engine: call Frame() once per frame until Application.Quit or idle.</summary>
    public static class PlayerLoop
    {
        static readonly List<Behaviour> Behaviours = new List<Behaviour>();
        static readonly List<(Object obj, float time)> Doomed = new List<(Object, float)>();
        static readonly MainThreadContext Context = new MainThreadContext();

        public static bool QuitRequested { get; internal set; }
        public static SynchronizationContext MainThread => Context;
        public static bool IsIdle => Behaviours.Count == 0 && Context.IsEmpty && Doomed.Count == 0 && !SceneManagement.SceneManager.Pending;

        internal static void Add(Behaviour b) => Behaviours.Add(b);
        internal static void Remove(Behaviour b) => Behaviours.Remove(b);
        internal static void DestroyAt(Object obj, float time) => Doomed.Add((obj, time));
        internal static void Post(Action a) => Context.Post(_ => a(), null);

        /// <summary>Runs one frame on the main thread's context, as the engine runs its frames; a host thread that had none
        /// keeps it after, one that had its own gets that back.</summary>
        public static void Frame()
        {
            var outer = SynchronizationContext.Current ?? Context;
            SynchronizationContext.SetSynchronizationContext(Context);
            try { RunFrame(); }
            finally { SynchronizationContext.SetSynchronizationContext(outer); }
        }

        static void RunFrame()
        {
            Time.Advance();
            Context.Run();
            var live = Behaviours.ToArray();
            foreach (var b in live)
                if (b.isActiveAndEnabled && !b.started) { b.started = true; b.Message("Start"); }
            foreach (var b in live)
                if (b.isActiveAndEnabled && b.started) b.Message("Update");
            foreach (var mb in live.OfType<MonoBehaviour>())
                foreach (var c in mb.coroutines.ToArray()) c.Resume();
            foreach (var b in live)
                if (b.isActiveAndEnabled && b.started) b.Message("LateUpdate");
            Context.Run();
            foreach (var d in Doomed.Where(d => d.time <= Time.time).ToArray())
            {
                Doomed.Remove(d);
                Object.DestroyNow(d.obj);
            }
            SceneManagement.SceneManager.LoadPending();
        }

        internal static void Quit()
        {
            foreach (var b in Behaviours.ToArray()) b.Message("OnApplicationQuit");
            QuitRequested = true;
        }

        sealed class MainThreadContext : SynchronizationContext
        {
            readonly ConcurrentQueue<(SendOrPostCallback cb, object state)> _queue = new ConcurrentQueue<(SendOrPostCallback, object)>();
            public bool IsEmpty => _queue.IsEmpty;
            public override void Post(SendOrPostCallback d, object state) => _queue.Enqueue((d, state));
            /// <summary>
            /// Send runs the callback at once on the calling thread in this stub, unlike Unity's
            /// context, which makes a call from another thread wait until the main thread has run
            /// it.
            /// </summary>
            public override void Send(SendOrPostCallback d, object state) => d(state);
            public override SynchronizationContext CreateCopy() => this;
            public void Run()
            {
                for (var n = _queue.Count; n > 0 && _queue.TryDequeue(out var x); n--)
                {
                    try { x.cb(x.state); }
                    catch (Exception e) { Debug.LogException(e); }
                }
            }
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        readonly MonoBehaviour _owner;
        internal readonly IEnumerator root;
        readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
        object _waitFor;
        float _until;
        int _frame = -1;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            _owner = owner;
            root = routine;
            _stack.Push(routine);
        }

        internal void Stop()
        {
            done = true;
            _owner.coroutines.Remove(this);
        }

        internal void Resume()
        {
            if (done || _frame == Time.frameCount || Waiting()) return;
            Step();
        }

        bool Waiting()
        {
            switch (_waitFor)
            {
                case WaitForSeconds _: return Time.time < _until;
                case Coroutine c: return !c.done;
                case AsyncOperation op: return !op.isDone;
                // WaitForEndOfFrame falls to this case, so the coroutine resumes in the next
                // frame's coroutine pass, unlike Unity, which resumes it at the end of the same
                // frame.
                default: return false;
            }
        }

        internal void Step()
        {
            _frame = Time.frameCount;
            try
            {
                while (_stack.Count > 0)
                {
                    var top = _stack.Peek();
                    if (!top.MoveNext())
                    {
                        _stack.Pop();
                        continue;
                    }
                    var current = top.Current;
                    if (current is IEnumerator nested)
                    {
                        _stack.Push(nested);
                        continue;
                    }
                    _waitFor = current;
                    if (current is WaitForSeconds w) _until = Time.time + w.seconds;
                    if (!Waiting()) _waitFor = null;
                    return;
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            Stop();
        }
    }

    public static class Time
    {
        static readonly Stopwatch Clock = Stopwatch.StartNew();
        static float _last;

        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }
        public static float realtimeSinceStartup => (float)Clock.Elapsed.TotalSeconds;

        internal static void Advance()
        {
            var now = realtimeSinceStartup;
            unscaledDeltaTime = frameCount == 0 ? 0 : now - _last;
            _last = now;
            unscaledTime += unscaledDeltaTime;
            // Nothing caps deltaTime in this stub, unlike Unity, which limits it to
            // Time.maximumDeltaTime after a long frame.
            deltaTime = unscaledDeltaTime * timeScale;
            time += deltaTime;
            frameCount++;
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        bool _done;
        public bool isDone => _done;
        /// <summary>
        /// Progress jumps from 0 to 1 here, unlike Unity, which reports values in between while the
        /// operation loads.
        /// </summary>
        public float progress => _done ? 1f : 0f;

        internal void Complete()
        {
            _done = true;
        }
    }
}
