/*
 * Connects to the chat service over a socket connection through RawClient. It requests a token,
 * connects and authenticates, then publishes the live client and holds it until the connection
 * reports disconnection. Any failure along the way is reported, the client is cleared, and the
 * loop retries after the retry interval, which grows with each failure. IsConnected and
 * IsConnectedChanged both come from the Client property, so setting it is the single point where
 * connection state changes.
 */
using ChatService.Shared;
using LibMrs;
using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;

namespace ChatService.Client
{
	public class MrsChatClient : ChatClientBase
	{
		CancellationTokenSource _cts;
		RawClient _client;
		Subject<RawClient> _clientChanged = new Subject<RawClient>();

		public MrsChatClient(AdaptiveInterval retryInterval) : base(retryInterval)
		{
		}

		public override bool IsConnected => Client != null;

		/// <summary>
		/// The underlying Subject does not replay, so a new subscriber sees only changes made after
		/// it subscribes and not the current state.
		/// </summary>
		public override IObservable<bool> IsConnectedChanged =>
			_clientChanged.Select(x => x != null);

		RawClient Client
		{
			get => _client;
			set
			{
				// Replacing the client disposes the previous one, so setting null also closes
				// whatever was connected.
				var oldvalue = Interlocked.Exchange(ref _client, value);
				oldvalue?.Dispose();
				if (value != oldvalue)
					_clientChanged.OnNext(value);
			}
		}

		public Task ConnectAsync(
			Func<CancellationToken, Task<RequestTokenResponse>> getToken,
			uint? readBufferMaxSize = null,
			TimeSpan? connectionTimeout = null,
			CancellationToken ct = default)
		{
			Disconnect();
			_cts = new CancellationTokenSource();
			KeepConnectionAsync(getToken, readBufferMaxSize, connectionTimeout ?? TimeSpan.FromSeconds(10), _cts.Token)
				.FireAndForget(_error);
			// Resolves when a non-null client is first published, which happens only after
			// authentication succeeds.
			return _clientChanged
				.FirstAsync(x => x != null)
				.ToTask(ct);
		}

		async Task KeepConnectionAsync(
			Func<CancellationToken, Task<RequestTokenResponse>> getToken,
			uint? readBufferMaxSize,
			TimeSpan connectionTimeout,
			CancellationToken ct)
		{
			// Attempt to connect.
			while (!ct.IsCancellationRequested)
			{
				Exception caughtException = null;
				try
				{
					var requestTokenResponse = await getToken(ct);
					ct.ThrowIfCancellationRequested();

					using (var client = new RawClient(
						Manager.Instance.CreateClient<object>(null),
						msg => _messageReceived.OnNext(msg)) )
					{
						// Wait until the first successful response
						// which contains a special code.

						var authenticated = await client.ConnectAsync(
							requestTokenResponse.SocketServerAddressPort.Address,
							requestTokenResponse.SocketServerAddressPort.Port,
							requestTokenResponse.AuthToken,
							connectionTimeout,
							readBufferMaxSize);
						// A false result also covers the case where the connect step used up the
						// whole timeout before the join reply.
						if (!authenticated)
							throw new InvalidOperationException("Failed to authenticate with the chat server.");
					  
						// Published only after authentication, so IsConnected never reports a
						// half-open connection.
						Client = client;
						_retryInterval.Reset();
						RetryCount = 0;

						// Wait until the client is disconnected.
						var clientDisconnected = new TaskCompletionSource<bool>();
						// Both subscriptions are bound to ct, so they end when the connection loop
						// is cancelled.
						client.Error.Subscribe(
							err => _error.OnNext(err),
							ct);
						client.Disconnected.Subscribe(
							_ => clientDisconnected.TrySetResult(true),
							ct);
						// Cancellation completes the wait as cancelled. That raises
						// OperationCanceledException and ends the loop through the catch below.
						using (ct.Register(() => clientDisconnected.TrySetCanceled()))
						await clientDisconnected.Task;
					}
					// A normal server-side disconnect is not an error, so the loop reconnects at
					// once without waiting or increasing the interval.
					caughtException = null;
					Client = null;
				}
				catch (OperationCanceledException) {
					Client = null;
					break;
				}
				catch (Exception x) {
					caughtException = x;
				}
				// Only failures reach here: the error is reported, the client is cleared, and the
				// loop backs off before the next attempt.
				if (caughtException != null)
				{
					_error.OnNext(caughtException);
					Client = null;
					await WaitForNextRetryAsync(++RetryCount, ct);
					_retryInterval.Increment();
				}
			}
		}

		public override void Disconnect()
		{
			var cts = Interlocked.Exchange(ref _cts, null);
			if (cts != null)
			{
				cts.Cancel();
				cts.Dispose();
			}
			Client = null;
		}

		public override void Dispose() => Disconnect();
	}
}
