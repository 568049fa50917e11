using System;
using System.Diagnostics;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;

namespace WelneLio.Timeline
{
    /// <summary>
    /// Moves Progress from 0 to 1 over Duration, one step per Update; it is done (disposed) at 1.
    /// </summary>
    public abstract class AnimationTimeline : IUpdatable
    {
        readonly Subject<float> _progressChanged = new Subject<float>();
        Stopwatch _watch;

        public Duration Duration { get; set; }
        public bool AutoReverse { get; set; }
        public RepeatBehavior RepeatBehavior { get; set; }
        public EasingFunction EasingFunction { get; set; }
        public float Progress { get; private set; }
        public IObservable<float> ProgressChanged => _progressChanged;
        public bool IsDisposed { get; private set; }

        public Task StartAsync(CancellationToken ct)
        {
            _watch = Stopwatch.StartNew();
            return Timeline.DefaultRunner(this, ct);
        }

        public void Update()
        {
            var length = Duration.TimeSpan.TotalMilliseconds * (AutoReverse ? 2 : 1);
            var t = length > 0 ? (float)Math.Min(1, _watch.Elapsed.TotalMilliseconds / length) : 1;
            var p = AutoReverse ? 1 - Math.Abs(2 * t - 1) : t;
            Progress = EasingFunction?.Ease(p) ?? p;
            _progressChanged.OnNext(Progress);
            if (t >= 1) Dispose();
        }

        public void Dispose() => IsDisposed = true;
    }

    public class FloatAnimation : AnimationTimeline
    {
        public float From { get; set; }
        public float To { get; set; }
        public float Value => From + (To - From) * Progress;
    }

    public class IntegerAnimation : AnimationTimeline
    {
        public int From { get; set; }
        public int To { get; set; }
        public int Value => (int)Math.Round(From + (To - From) * Progress);
    }

    public static class Timeline
    {
        /// <summary>
        /// Runs an updatable until it is disposed; the engine layer puts its frame loop here.
        /// </summary>
        public static Func<IUpdatable, CancellationToken, Task> DefaultRunner { get; set; } = RunAsync;

        static async Task RunAsync(IUpdatable updatable, CancellationToken ct)
        {
            while (true)
            {
                ct.ThrowIfCancellationRequested();
                updatable.Update();
                if (updatable.IsDisposed) return;
                await Task.Delay(16, ct);
            }
        }
    }

    public static class TimelineExtentions
    {
        /// <summary>
        /// Calls onProgress at each step of the timeline until it ends.
        /// </summary>
        public static async Task StartAsync(this AnimationTimeline timeline, Action onProgress, CancellationToken ct = default)
        {
            using (timeline.ProgressChanged.Subscribe(onProgress))
                await timeline.StartAsync(ct);
        }
    }

    public class LongIntegerAnimation : AnimationTimeline
    {
        public long From { get; set; }
        public long To { get; set; }
        public long Value => (long)Math.Round(From + (To - From) * (double)Progress);
    }
}

namespace WelneLio.Timeline
{
    /// <summary>
    /// Makes tweens: a value moved from one end to the other over a time, each step given to a setter.
    /// </summary>
    public class Tweener
    {
        public ValueTween Tween(Action<double> setter, double from, double to, TimeSpan duration) => new ValueTween(setter, from, to, duration);
    }

    /// <summary>
    /// A tween not yet started: ToTask runs it, and the token given to CancelWith stops it.
    /// </summary>
    public class ValueTween
    {
        readonly Action<double> _setter;
        readonly double _from;
        readonly double _to;
        readonly TimeSpan _duration;
        CancellationToken _ct;

        public ValueTween(Action<double> setter, double from, double to, TimeSpan duration)
        {
            _setter = setter;
            _from = from;
            _to = to;
            _duration = duration;
        }

        public ValueTween CancelWith(CancellationToken ct)
        {
            _ct = ct;
            return this;
        }

        public Task ToTask()
        {
            var anim = new FloatAnimation { Duration = new Duration((int)_duration.TotalMilliseconds), From = (float)_from, To = (float)_to };
            return anim.StartAsync(() => _setter(anim.Value), _ct);
        }
    }
}
