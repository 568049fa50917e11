/*
 * Wraps one socket connection for chat. It connects, sends the auth token as a Join query and
 * waits for the reply until a single deadline. It then turns incoming PostMessage records into
 * ChatMessage arrays for the callback it was given. Connection errors are forwarded to Error, and
 * disposal of the underlying connection is turned into a Disconnected signal.
 */
using ChatService.Shared;
using LibMrs;
using System;
using System.Reactive.Disposables;
using System.Reactive.Subjects;
using System.Threading.Tasks;

namespace ChatService.Client
{
	class RawClient : IDisposable
	{
		ClientConnection<object> _client;
		Action<ChatMessage[]> _onMessage;

		CompositeDisposable _subscriptions = new CompositeDisposable();

		readonly Subject<Exception> _error = new Subject<Exception>();
		public IObservable<Exception> Error => _error;

		/// <summary>
		/// Replaying the last value lets a subscriber that attaches after the connection has
		/// already been disposed still see the disconnect.
		/// </summary>
		readonly ReplaySubject<object> _disconnected = new ReplaySubject<object>(1);
		public IObservable<object> Disconnected => _disconnected;

		internal RawClient(ClientConnection<object> client, Action<ChatMessage[]> onMessage)
		{
			_client = client;
			_onMessage = onMessage;
		}

		public void Dispose()
		{
			_client.Dispose();
			_subscriptions.Dispose();
		}

		internal async Task<bool> ConnectAsync(
			string address,
			ushort port,
			string token,
			TimeSpan connectTimeout,
			uint? readBufferMaxSize = null,
			MrsConnectionType connectionType = MrsConnectionType.TCP,
			MrsCipherType cipherType = MrsCipherType.ECDH)
		{
			// One deadline covers both the connect and the authentication reply, so the two
			// together take no longer than connectTimeout.
			var deadline = DateTime.Now + connectTimeout;
			// Clearing disposes the subscriptions from any earlier call, so a repeated
			// ConnectAsync does not deliver each record twice.
			_subscriptions.Clear();
			_subscriptions.Add(_client.RecordReceived.Subscribe(OnRecordReceived));
			_subscriptions.Add(_client.Error.Subscribe(OnError));
			_subscriptions.Add(_client.Disposed.Subscribe(OnDisposed));
			await _client.ConnectAsync(address, port, connectTimeout, connectionType, cipherType, readBufferMaxSize);

			// Authenticate.
			var timeRemaining = deadline - DateTime.Now;
			if (timeRemaining <= TimeSpan.Zero)
				return false;
			var tokenData = System.Text.Encoding.UTF8.GetBytes(token);
			var response = _client.QueryAsync((byte)OperationCode.Join, new ManagedSpan(tokenData, 0, tokenData.Length));
			// Races the join reply against the time left. If the delay wins, the pending reply is
			// handed to FireAndForget with _error instead of being awaited.
			if (response != await Task.WhenAny(response, Task.Delay(timeRemaining)))
			{
				response.FireAndForget(_error);
				return false;
			}
			// A first reply byte of zero means the server refused the token, and any other value
			// means it accepted it.
			return response.Result[0] != 0;
		}

		async Task OnReceivedAsync(RecordEvent<object> x)
		{
			var (sender, revision, options, type, data) = x;
			var opcode = (OperationCode)type.OperationCode;
			if (opcode == OperationCode.PostMessage)
			{
				// The payload is copied into an array before the await, so deserialization
				// afterwards reads the array rather than the record's pointer.
				var dataArray = ChatMessage.GetBytes(data.Pointer, data.Length);
				// The empty task, awaited with ConfigureAwait(false), lets deserialization and the
				// callback run after a yield rather than inline in the record handler whenever the
				// task has not finished by the await.
				await Task.Run(() =>
				{
				}).ConfigureAwait(false);
				var messages = ChatMessage.DeserializeArray(dataArray);
				_onMessage(messages);
			}
		}

		void OnRecordReceived(RecordEvent<object> x) => OnReceivedAsync(x).FireAndForget(_error);
		void OnError(MrsErrorException x) => _error.OnNext(x);
		/// <summary>
		/// Disposal of the connection is the only source of the disconnect signal.
		/// </summary>
		void OnDisposed(Connection<object> x) => _disconnected.OnNext(null);
	}
}
