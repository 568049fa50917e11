using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using SystemAsync;

namespace GeneratedCommon.Tasks
{
    /// <summary>
    /// Runs the actions in their order, at most concurrencyLimit at a time; the first failure
    /// stops the start of the rest and is thrown once the running ones end.
    /// </summary>
    public class TaskQueue
    {
        readonly AsyncAction[] _actions;
        readonly int _concurrencyLimit;

        public TaskQueue(AsyncAction[] actions, int concurrencyLimit)
        {
            _actions = actions;
            _concurrencyLimit = concurrencyLimit;
        }

        public async Task Run(CancellationToken ct = default(CancellationToken))
        {
            var next = -1;
            await Task.WhenAll(Enumerable.Range(0, System.Math.Max(1, _concurrencyLimit)).Select(async _ =>
            {
                int i;
                while ((i = Interlocked.Increment(ref next)) < _actions.Length)
                {
                    ct.ThrowIfCancellationRequested();
                    try { await _actions[i](ct); }
                    catch { Interlocked.Exchange(ref next, _actions.Length); throw; }
                }
            }));
        }
    }
}
