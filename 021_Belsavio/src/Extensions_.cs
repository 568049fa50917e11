/*
 * Extension helpers for Rx composite disposables, cancellation tokens and task conversion, plus a
 * holder pairing a token source with the subscription that cancels it.
 */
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
	/// The token is cancelled when the composite is disposed.
	/// </summary>
	public static CancellationToken ToCancellationToken(this CompositeDisposable x)
    {
		var cts = new CancellationTokenSource();
		x.Add(() => cts.Cancel());
		return cts.Token;
    }

	/// <summary>
	/// The task completes with the first value; no cancellation token is passed.
	/// </summary>
	public static Task<T> ToFirstTask<T>(this IObservable<T> source)
	{
		return GeneratedCommon.Tasks.TaskRxInterop.ToFirstTask(source, CancellationToken.None, false);
	}

	/// <summary>
	/// A token cancelled by the first value of source or by ct; disposing the holder ends the subscription.
	/// </summary>
	public static SubscribedCancellationToken ToCancellationToken<T>(this IObservable<T> source, CancellationToken ct)
	{
		// Linked, so cancelling ct also cancels the returned token.
		var cts = CancellationTokenSource.CreateLinkedTokenSource(ct);
		return new SubscribedCancellationToken(cts, source.Subscribe(_ => cts.Cancel()));
	}
}

/// <summary>
/// A token and the subscription that cancels it.
/// </summary>
public sealed class SubscribedCancellationToken : IDisposable
{
	private readonly CancellationTokenSource _source;
	private readonly IDisposable _subscription;

	public CancellationToken CancellationToken { get; }

	public SubscribedCancellationToken(CancellationTokenSource source, IDisposable subscription)
	{
		_source = source;
		_subscription = subscription;
		CancellationToken = source.Token;
	}

	public void Dispose()
	{
		// The subscription goes first so a late value cannot call Cancel on a source already
		// disposed.
		_subscription.Dispose();
		_source.Dispose();
	}
}
