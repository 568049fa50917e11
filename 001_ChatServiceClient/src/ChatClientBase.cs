/*
 * Provides the shared surface for the chat clients. It exposes error, message and retry-count
 * streams, and a retry delay that the derived connection loops wait on, grow and reset.
 */
using System;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;

namespace ChatService.Client
{
	public abstract class ChatClientBase : IChatClient, IDisposable
	{
		/// <summary>
		/// This is a mutable struct held in a field, so Increment and Reset change this field in
		/// place. Copying it into a local first would lose the change.
		/// </summary>
		protected AdaptiveInterval _retryInterval;

		/// <summary>
		/// Each read builds a fresh value. With these numbers the waits go 5s, 10s, 15s and so on,
		/// reaching the 60s cap after 11 increments and staying there.
		/// </summary>
		public static AdaptiveInterval DefaultRetryInterval =>
			new AdaptiveInterval(
				minimum: TimeSpan.FromSeconds(5),
				additive: TimeSpan.FromSeconds(5),
				maximum: TimeSpan.FromMinutes(1));

		protected Subject<Exception> _error = new Subject<Exception>();
		protected Subject<ChatMessage[]> _messageReceived = new Subject<ChatMessage[]>();

		int _retryCount = 0;
		Subject<int> _retryCountChanged = new Subject<int>();

		protected ChatClientBase(AdaptiveInterval retryInterval) =>
			_retryInterval = retryInterval;

		public IObservable<Exception> Error => _error;
		public IObservable<ChatMessage[]> MessageReceived => _messageReceived;

		public abstract bool IsConnected { get; }
		public abstract IObservable<bool> IsConnectedChanged { get; }

		/// <summary>
		/// A zero or negative interval returns at once without calling Task.Delay.
		/// </summary>
		protected virtual Task WaitForNextRetryAsync(int retryCount, CancellationToken ct)
		{
			var retryInterval = GetRetryInterval(retryCount);
			if (retryInterval <= TimeSpan.Zero)
				return Task.CompletedTask;
			return Task.Delay(retryInterval, ct);
		}

		protected virtual TimeSpan GetRetryInterval(int retryCount) =>
			_retryInterval.Current;

		public int RetryCount
		{
			get => _retryCount;
			// Every assignment is published, including one that repeats the current value.
			protected set
			{
				_retryCount = value;
				_retryCountChanged.OnNext(value);
			}
		}

		public IObservable<int> RetryCountChanged => _retryCountChanged;

		public abstract void Disconnect();

		public abstract void Dispose();
	}
}
