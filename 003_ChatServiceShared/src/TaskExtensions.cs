/*
 * Turns a cancellation token into a task that completes successfully with a default result, rather
 * than as cancelled, once the token is cancelled.
 */
using System.Threading;
using System.Threading.Tasks;

namespace ChatService.Shared;

public static class TaskExtensions
{
    public static Task ToTask(this CancellationToken ct) => ct.ToTask<bool>();
    public static async Task<T> ToTask<T>(this CancellationToken ct)
    {
        var tcs = new TaskCompletionSource<T>();
        using var _ = ct.Register(() => tcs.TrySetResult(default!));
        return await tcs.Task;
    }
}
