using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using GeneratedCommon.Tasks;
using LibMrs;
using WelneLio;
using System.Threading.Tasks;
using System.Threading;

// ローカル実装に差し替えて使うもの置き場.

static class Extensions仮
{
	public static void Add(this CompositeDisposable x, params IDisposable[] items)
	{
		foreach (var item in items)
			x.Add(item);
    }

	public static void Add(this CompositeDisposable x, Action dispose)
	{
		x.Add(Disposable.Create(dispose));
    }

	/// <summary>
	/// The token is cancelled when the composite is disposed, tying async work to the same
	/// lifetime.
	/// </summary>
	public static CancellationToken ToCancellationToken(this CompositeDisposable x)
    {
		var cts = new CancellationTokenSource();
		x.Add(() => cts.Cancel());
		return cts.Token;
    }

	public static Task<T> ToFirstTask<T>(this IObservable<T> source)
	{
		// Waits for the first value with no way to cancel.
		return GeneratedCommon.Tasks.TaskRxInterop.ToFirstTask(source, CancellationToken.None, false);
	}
}
