/*
 * Wraps a native server created through interop and tracks each accepted client in a dictionary
 * keyed by its connection handle. The native new-connection callback gives each client a cipher,
 * builds its per-connection data through the supplied factory and registers a ServerConnection.
 * OnDisconnected removes that entry. Records reported through OnRecordReceived are pushed to
 * subscribers of RecordReceived. Disposal hands the close of the native handle to the manager.
 */
using System;
using System.Reactive.Subjects;
using LibMrs.Extensions;
using LibMrs;
using System.Collections.Generic;
using System.Threading;

namespace LibMrs
{
	public class Server<TConnectionData> : IDisposable
	{
		private const ushort JoinCode = 65535;

		private readonly Manager _manager;
		private Func<ConnectionHandle, TConnectionData> _createConnectionData;
		private MrsCipherType _cipherType;
		private ReferenceHolder _referenceHolder;
		/// <summary>
		/// Entries are added only in the new-connection callback and removed in OnDisconnected, so
		/// GetClient sees only currently registered clients.
		/// </summary>
		private readonly Dictionary<ConnectionHandle, ServerConnection<TConnectionData>> _clients;
		private readonly Subject<RecordEvent<TConnectionData>> _recordReceived;

		internal ServerHandle Handle { get; private set; }

		internal Server(Manager manager,
			string address, ushort port, int backLog,
			Func<ConnectionHandle, TConnectionData> createConnectionData,
			MrsConnectionType connectionType = MrsConnectionType.TCP,
			MrsCipherType cipherType = MrsCipherType.ECDH)
		{
			_clients = new Dictionary<ConnectionHandle, ServerConnection<TConnectionData>>();
			_recordReceived = new Subject<RecordEvent<TConnectionData>>();
			_manager = manager;

			Handle = Interop.mrs_server_create(connectionType, address, port, backLog);
			// The fields above are already set when this throws, but no callback has been
			// registered yet.
			if (Handle.IsInvalid)
				throw new Exception("could not connect.");

			_createConnectionData = createConnectionData;
			_cipherType = cipherType;
			Interop.mrs_server_set_new_connection_callback(Handle, ref _referenceHolder, OnNewConnenction);
        }


		private void OnNewConnenction(ServerHandle server, IntPtr server_data, ConnectionHandle client)
		{
			Console.WriteLine("new connection " + server + ", " + client);
			// The cipher is attached before the ServerConnection is built.
			Interop.mrs_set_cipher(client, Interop.mrs_cipher_create(_cipherType));
			var cd = _createConnectionData(client);
			var sc = new ServerConnection<TConnectionData>(this, client, _manager, cd);
			// Dictionary.Add throws if the same handle is reported twice without an OnDisconnected
			// in between.
			_clients.Add(client, sc);
		}

		internal void OnDisconnected(ConnectionHandle handle)
		{
			_clients.Remove(handle);
		}

		internal void OnRecordReceived(RecordEvent<TConnectionData> recordEvent)
		{
			_recordReceived?.OnNext(recordEvent);
		}

		public IObservable<RecordEvent<TConnectionData>> RecordReceived => _recordReceived;

		public ServerConnection<TConnectionData> GetClient(ConnectionHandle connection)
		{
			ServerConnection<TConnectionData> value;
			// Returns null for unknown or already removed handles.
			return _clients.TryGetValue(connection, out value) ? value : null;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		~Server()
		{
			// Dispose(bool) ignores isDisposing, so the finalizer path also closes the native
			// handle.
			Dispose(false);
		}

		protected virtual void Dispose(bool isDisposing)
		{
			if (!Handle.IsInvalid)
			{
				_manager.PostIfNotCurrent(h => Interop.mrs_close(h), Handle);
				Handle = default(ServerHandle);
			}
		}
	}
}
