/*
 * Connects to the chat service by long polling over HTTP. It gets a token naming the server and
 * auth data, then calls the caller's poll delegate in a loop and pushes decoded messages to
 * MessageReceived. Any failure reports the error, marks the client disconnected, waits out the
 * retry interval and starts again with a fresh token. Disconnect cancels the loop, and
 * ConnectAsync restarts it.
 */
using ChatService.Shared;
using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;

namespace ChatService.Client
{
	public class HttpChatClient : ChatClientBase
	{
		CancellationTokenSource _cts;
		const string PollingUrl = "api/chat/poll";

		bool _isConnected = false;
		ISubject<bool> _isConnectedChanged = new BehaviorSubject<bool>(false);

		public HttpChatClient(AdaptiveInterval retryInterval) : base(retryInterval)
		{

		}

		public override bool IsConnected => _isConnected;

		void SetIsConnected(bool value)
		{
			if (_isConnected == value)
				return;
			_isConnected = value;
			_isConnectedChanged.OnNext(value);
		}

		public override IObservable<bool> IsConnectedChanged => _isConnectedChanged;

		public Task ConnectAsync(
			Func<CancellationToken, Task<RequestTokenResponse>> getToken,
			RequestPoll pollAsync,
			CancellationToken ct = default)
		{
			// Cancels any loop still running before a new one starts, so two loops never poll at
			// once.
			Disconnect();
			_cts = new CancellationTokenSource();
			KeepConnectionAsync(getToken, pollAsync, _cts.Token)
				.FireAndForget(_error);
			// Completes on the first true, either the first successful poll or the
			// BehaviorSubject's current value if it is already true. Cancelling ct abandons only
			// the wait, not the loop.
			return IsConnectedChanged
				.Where(x => x)
				.ToFirstTask(ct);
		}

		public delegate Task<byte[]> RequestPoll(string url, byte[] data, CancellationToken ct);

		async Task KeepConnectionAsync(
			Func<CancellationToken, Task<RequestTokenResponse>> getToken,
			RequestPoll pollAsync,
			CancellationToken ct = default)
		{
			while (!ct.IsCancellationRequested)
			{
				try
				{
					// Request a token which tells us where to poll.
					var responseToken = await getToken(ct);
					// Stops here if cancellation arrived while the token request was finishing.
					ct.ThrowIfCancellationRequested();

					// Begin polling the service.
					var nextDelay = TimeSpan.Zero;
					var authTokenData = System.Text.Encoding.UTF8.GetBytes(responseToken.AuthToken);
					var url = $"{responseToken.HttpServerUrl}{PollingUrl}";
					while (!ct.IsCancellationRequested)
					{
						// The delay is zero on the first poll and after any empty response, so
						// those polls are sent back to back.
						if (nextDelay > TimeSpan.Zero)
							await Task.Delay(nextDelay, ct);
						var responseData = await pollAsync(url, authTokenData, ct);

						// Any completed poll counts as proof of connection, so the backoff state
						// is cleared after a failure.
						SetIsConnected(true);
						// Reset the intervals in case we've just reconnected after a disconnection event.
						_retryInterval.Reset();
						RetryCount = 0;

						// An empty body carries no delay or messages, and nextDelay keeps its
						// previous value.
						if (responseData.Length == 0)
							continue;

						var response = new HttpPollingResponse(responseData);
						nextDelay = response.GetNextDelay();
						var messages = response.GetMessages();

						if (messages == null || messages.Length == 0)
							continue;

						// A subscriber throwing here is reported without ending the polling loop.
						try
						{
							_messageReceived.OnNext(messages);
						}
						catch (Exception x)
						{
							_error.OnNext(x);
						}
					}
				}
				catch (OperationCanceledException)
				{
					// Cancellation from the token request, the delay or the poll ends the loop
					// instead of retrying.
					break;
				}
				catch (Exception x)
				{
					_error.OnNext(x);
					SetIsConnected(false);
					// The wait uses the interval from before this increment. The first failure
					// waits Minimum, and the second waits Minimum plus Additive.
					await WaitForNextRetryAsync(++RetryCount, ct);
					_retryInterval.Increment();
				}
			}
		}

		public override void Disconnect()
		{
			// Taking the source atomically means only one caller cancels and disposes it, even if
			// Disconnect runs twice.
			var cts = Interlocked.Exchange(ref _cts, null);
			if (cts != null)
			{
				cts.Cancel();
				cts.Dispose();
			}
			SetIsConnected(false);
		}

		public override void Dispose() => Disconnect();
	}
}
