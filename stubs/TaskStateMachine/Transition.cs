// Stand-in for the TaskStateMachine library: a state's way out, the first of several awaited events, and the key it leads to.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TaskStateMachine
{
    /// <summary>
    /// Where a transition leads: a state of the same navigator, back one page, out of the group (back, or to a named
    /// group with its view model), or nowhere (the state runs again).
    /// </summary>
    public class TransitionKey
    {
        enum Kind { None, State, PageBack, GroupBack, Group }

        readonly Kind _kind;

        TransitionKey(Kind kind) { _kind = kind; }

        public TransitionKey(int state) : this(Kind.State) { State = state; }

        public TransitionKey(string groupKey, object viewModel = null) : this(Kind.Group)
        {
            GroupKey = groupKey;
            ViewModel = viewModel;
        }

        public static readonly TransitionKey None = new TransitionKey(Kind.None);
        public static readonly TransitionKey PageBack = new TransitionKey(Kind.PageBack);
        public static readonly TransitionKey GroupBack = new TransitionKey(Kind.GroupBack);

        public int State { get; }
        public string GroupKey { get; }
        public object ViewModel { get; }

        public bool IsNone => _kind == Kind.None;
        public bool IsState => _kind == Kind.State;
        public bool IsPageBack => _kind == Kind.PageBack;
        public bool IsGroupBack => _kind == Kind.GroupBack;
        public bool IsGroup => _kind == Kind.Group;

        public static implicit operator TransitionKey(int state) => new TransitionKey(state);
    }

    /// <summary>
    /// The items a state waits on; the first item whose task completes names the next key.
    /// </summary>
    public class Transition : IEnumerable<Func<CancellationToken, Task<TransitionKey>>>
    {
        readonly List<Func<CancellationToken, Task<TransitionKey>>> _items = new List<Func<CancellationToken, Task<TransitionKey>>>();

        public void Add(Func<CancellationToken, Task<TransitionKey>> pair) => _items.Add(pair);

        public static Func<CancellationToken, Task<TransitionKey>> Item(Func<CancellationToken, Task<TransitionKey>> wait) => wait;

        public static Func<CancellationToken, Task<TransitionKey>> Item(Func<CancellationToken, Task> wait, Func<TransitionKey> next) =>
            async ct => { await wait(ct); return next(); };

        public static Func<CancellationToken, Task<TransitionKey>> Item(Func<CancellationToken, Task> wait, TransitionKey next) =>
            Item(wait, () => next);

        public static Func<CancellationToken, Task<TransitionKey>> Item(Func<CancellationToken, Task> wait, Action action, TransitionKey to) =>
            Item(wait, () => { action(); return to; });

        public static Func<CancellationToken, Task<TransitionKey>> Item<T>(Func<CancellationToken, Task<T>> wait, Func<T, TransitionKey> next) =>
            async ct => next(await wait(ct));

        public static Func<CancellationToken, Task<TransitionKey>> Item<T>(Func<CancellationToken, Task<T>> wait, Action<T> onExecute, TransitionKey nextState) =>
            Item(wait, x => { onExecute(x); return nextState; });

        /// <summary>
        /// Starts every item and completes with the key of the first that completes; the others are cancelled.
        /// An item cancelled on its own is left out; a failed one fails the wait.
        /// </summary>
        public async Task<TransitionKey> WaitAsync(CancellationToken ct)
        {
            using (var cts = CancellationTokenSource.CreateLinkedTokenSource(ct))
            {
                try
                {
                    var running = _items.Select(item => item(cts.Token)).ToList();
                    while (running.Count > 0)
                    {
                        var done = await Task.WhenAny(running);
                        if (!done.IsCanceled || ct.IsCancellationRequested) return await done;
                        running.Remove(done);
                    }
                    throw new OperationCanceledException(ct);
                }
                finally
                {
                    cts.Cancel();
                }
            }
        }

        public IEnumerator<Func<CancellationToken, Task<TransitionKey>>> GetEnumerator() => _items.GetEnumerator();

        /// <summary>
        /// Runs the items outside a page state, as WaitAsync.
        /// </summary>
        public Task<TransitionKey> Transit(CancellationToken ct) => WaitAsync(ct);

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public static Func<CancellationToken, Task<TransitionKey>> Item(Func<CancellationToken, Task> wait, Func<CancellationToken, Task> action, TransitionKey to) =>
            async ct => { await wait(ct); await action(ct); return to; };

        public static Func<CancellationToken, Task<TransitionKey>> Item<T>(Func<CancellationToken, Task<T>> wait, Func<T, CancellationToken, Task> action, TransitionKey to) =>
            async ct => { var x = await wait(ct); await action(x, ct); return to; };
    }
}
