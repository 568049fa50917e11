// Stand-in for the SystemAsync library: cancellable asynchronous delegates.
using System.Threading;
using System.Threading.Tasks;

namespace SystemAsync
{
    public delegate Task AsyncAction(CancellationToken ct);
    public delegate Task AsyncAction<in T>(T arg, CancellationToken ct);
    public delegate Task AsyncAction<in T1, in T2>(T1 arg1, T2 arg2, CancellationToken ct);
    public delegate Task AsyncAction<in T1, in T2, in T3>(T1 arg1, T2 arg2, T3 arg3, CancellationToken ct);
    public delegate Task<TResult> AsyncFunc<TResult>(CancellationToken ct);
    public delegate Task<TResult> AsyncFunc<in T, TResult>(T arg, CancellationToken ct);
}
