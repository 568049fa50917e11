// Stand-in for the native MRS record-transport library: records (sequence number, options, payload type, payload)
// framed over TCP, connect/listen/write/close, ECDH key exchange with AES-GCM for ON_CRYPT records, and the
// connection errors. Socket work runs in the background; callbacks run only inside mrs_update, on its caller's thread.
using System;
using System.Buffers.Binary;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;

namespace Mrs
{
    public delegate void MrsConnectionCallback(IntPtr connection, IntPtr data);
    public delegate void MrsErrorCallback(IntPtr connection, IntPtr data, int status);
    public delegate void MrsReadRecordCallback(IntPtr connection, IntPtr data, uint seqnum, ushort options, ushort payloadType, IntPtr payload, uint length);
    public delegate void MrsNewConnectionCallback(IntPtr server, IntPtr data, IntPtr client);

    public static class MrsLibrary
    {
        // Numbers of the library's MrsConnectionType, MrsCipherType, MrsConnectionError, MrsError and MrsRecordOption.
        const int Tcp = 1, Ecdh = 1, OnCrypt = 1;
        const int ConnectError = 1, ConnectTimeout = 2, WriteError = 3, KeyExchangeRequestError = 4, KeyExchangeResponseError = 5, ReadbufSizeOver = 7;
        const int EAcces = 13, EAddrInUse = 48, EAddrNotAvail = 49, EConnectionType = 0xF001;
        const byte KindRecord = 0, KindKeyRequest = 1, KindKeyResponse = 2;
        const int HeaderSize = 13; // length u32, seqnum u32, options u16, payload type u16, kind u8

        class Connection
        {
            public IntPtr Handle, Data;
            public Socket Socket;
            public bool IsServerSide, Closed;
            public uint WriteSeq, ReadBufMax = 16 << 20;
            public ECDiffieHellman Cipher;
            public AesGcm Aes;
            public MrsConnectionCallback OnConnect, OnDisconnect, OnKeyExchange;
            public MrsErrorCallback OnError;
            public MrsReadRecordCallback OnReadRecord;
        }

        class Server
        {
            public IntPtr Handle, Data;
            public Socket Listener;
            public bool Closed;
            public MrsNewConnectionCallback OnNewConnection;
        }

        static readonly ConcurrentDictionary<IntPtr, object> Handles = new ConcurrentDictionary<IntPtr, object>();
        static readonly ConcurrentQueue<Action> Events = new ConcurrentQueue<Action>();
        static long _lastHandle;
        [ThreadStatic] static int _lastError;

        static IntPtr Add(object o)
        {
            var h = (IntPtr)Interlocked.Increment(ref _lastHandle);
            Handles[h] = o;
            return h;
        }

        static Connection Get(IntPtr h) => Handles.TryGetValue(h, out var o) ? o as Connection : null;

        static void Post(Connection c, Action<Connection> e) => Events.Enqueue(() => { if (!c.Closed) e(c); });

        /// <summary>Runs the callbacks of what happened since the last call.</summary>
        public static void mrs_update()
        {
            for (var n = Events.Count; n > 0 && Events.TryDequeue(out var e); n--) e();
        }

        public static int mrs_get_last_error() => _lastError;

        public static IntPtr mrs_connect(int type, string address, ushort port, uint timeoutMsec)
        {
            if (type != Tcp) { _lastError = EConnectionType; return IntPtr.Zero; }
            var c = new Connection { Socket = new Socket(SocketType.Stream, ProtocolType.Tcp) };
            c.Handle = Add(c);
            ConnectAsync(c, address, port, timeoutMsec);
            return c.Handle;
        }

        static async void ConnectAsync(Connection c, string address, ushort port, uint timeoutMsec)
        {
            using (var cts = new CancellationTokenSource((int)timeoutMsec))
            {
                try { await c.Socket.ConnectAsync(address, port, cts.Token); }
                catch (Exception) { Fail(c, cts.IsCancellationRequested ? ConnectTimeout : ConnectError); return; }
            }
            Post(c, x => x.OnConnect?.Invoke(x.Handle, x.Data));
            ReadAsync(c);
        }

        public static IntPtr mrs_server_create(int type, string address, ushort port, int backlog)
        {
            if (type != Tcp) { _lastError = EConnectionType; return IntPtr.Zero; }
            if (!IPAddress.TryParse(address, out var ip)) { _lastError = EAddrNotAvail; return IntPtr.Zero; }
            var listener = new Socket(ip.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                listener.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                listener.Bind(new IPEndPoint(ip, port));
                listener.Listen(backlog);
            }
            catch (SocketException e)
            {
                listener.Dispose();
                _lastError = e.SocketErrorCode == SocketError.AddressAlreadyInUse ? EAddrInUse
                    : e.SocketErrorCode == SocketError.AccessDenied ? EAcces : EAddrNotAvail;
                return IntPtr.Zero;
            }
            var s = new Server { Listener = listener };
            s.Handle = Add(s);
            AcceptAsync(s);
            return s.Handle;
        }

        static async void AcceptAsync(Server s)
        {
            while (true)
            {
                Socket socket;
                try { socket = await s.Listener.AcceptAsync(); }
                catch (Exception) { return; }
                var c = new Connection { Socket = socket, IsServerSide = true };
                c.Handle = Add(c);
                Events.Enqueue(() =>
                {
                    if (s.Closed) mrs_close(c.Handle);
                    else s.OnNewConnection?.Invoke(s.Handle, s.Data, c.Handle);
                });
                ReadAsync(c);
            }
        }

        public static void mrs_server_set_new_connection_callback(IntPtr server, IntPtr data, MrsNewConnectionCallback callback)
        {
            if (Handles.TryGetValue(server, out var o) && o is Server s) (s.Data, s.OnNewConnection) = (data, callback);
        }

        public static void mrs_set_callbacks(IntPtr connection, IntPtr data, MrsConnectionCallback onConnect, MrsConnectionCallback onDisconnect,
            MrsErrorCallback onError, MrsConnectionCallback onKeyExchange, MrsReadRecordCallback onReadRecord)
        {
            var c = Get(connection);
            if (c == null) return;
            c.Data = data;
            (c.OnConnect, c.OnDisconnect, c.OnError, c.OnKeyExchange, c.OnReadRecord) = (onConnect, onDisconnect, onError, onKeyExchange, onReadRecord);
        }

        public static void mrs_connection_set_readbuf_max_size(IntPtr connection, uint size)
        {
            var c = Get(connection);
            if (c != null) c.ReadBufMax = size;
        }

        /// <summary>Closes a connection or a server; no callback follows.</summary>
        public static bool mrs_close(IntPtr handle)
        {
            if (!Handles.TryRemove(handle, out var o)) return false;
            if (o is Server s)
            {
                s.Closed = true;
                s.Listener.Dispose();
            }
            else if (o is Connection c)
            {
                c.Closed = true;
                c.Socket.Dispose();
                c.Cipher?.Dispose();
                c.Aes?.Dispose();
            }
            return true;
        }

        public static IntPtr mrs_cipher_create(int type) =>
            type == Ecdh ? Add(ECDiffieHellman.Create(ECCurve.NamedCurves.nistP256)) : IntPtr.Zero;

        /// <summary>The connection takes the cipher over.</summary>
        public static void mrs_set_cipher(IntPtr connection, IntPtr cipher)
        {
            var c = Get(connection);
            if (c != null && Handles.TryRemove(cipher, out var o)) c.Cipher = o as ECDiffieHellman;
        }

        public static bool mrs_key_exchange(IntPtr connection)
        {
            var c = Get(connection);
            if (c == null) return false;
            if (c.Cipher != null) return Send(c, KindKeyRequest, 0, 0, c.Cipher.PublicKey.ExportSubjectPublicKeyInfo());
            Fail(c, KeyExchangeRequestError);
            return false;
        }

        public static unsafe bool mrs_write_record(IntPtr connection, ushort options, ushort payloadType, byte* payload, uint length)
        {
            var c = Get(connection);
            return c != null && Send(c, KindRecord, options, payloadType, new ReadOnlySpan<byte>(payload, (int)length).ToArray());
        }

        static bool Send(Connection c, byte kind, ushort options, ushort payloadType, byte[] payload)
        {
            lock (c)
            {
                var seq = ++c.WriteSeq;
                if ((options & OnCrypt) != 0)
                {
                    if (c.Aes == null) return false;
                    payload = Crypt(c, seq, c.IsServerSide, payload, true);
                }
                var frame = new byte[HeaderSize + payload.Length];
                BinaryPrimitives.WriteUInt32LittleEndian(frame, (uint)payload.Length);
                BinaryPrimitives.WriteUInt32LittleEndian(frame.AsSpan(4), seq);
                BinaryPrimitives.WriteUInt16LittleEndian(frame.AsSpan(8), options);
                BinaryPrimitives.WriteUInt16LittleEndian(frame.AsSpan(10), payloadType);
                frame[12] = kind;
                payload.CopyTo(frame, HeaderSize);
                try
                {
                    c.Socket.Send(frame);
                    return true;
                }
                catch (Exception)
                {
                    Fail(c, WriteError);
                    return false;
                }
            }
        }

        /// <summary>AES-GCM with the sequence number and the sending side as nonce; the tag follows the data.</summary>
        static byte[] Crypt(Connection c, uint seq, bool fromServer, byte[] data, bool encrypt)
        {
            var nonce = new byte[12];
            BinaryPrimitives.WriteUInt32LittleEndian(nonce, seq);
            nonce[4] = (byte)(fromServer ? 1 : 0);
            if (encrypt)
            {
                var sealed_ = new byte[data.Length + 16];
                c.Aes.Encrypt(nonce, data, sealed_.AsSpan(0, data.Length), sealed_.AsSpan(data.Length));
                return sealed_;
            }
            var plain = new byte[data.Length - 16];
            c.Aes.Decrypt(nonce, data.AsSpan(0, plain.Length), data.AsSpan(plain.Length), plain);
            return plain;
        }

        static async void ReadAsync(Connection c)
        {
            var header = new byte[HeaderSize];
            try
            {
                while (true)
                {
                    await ReceiveAsync(c.Socket, header);
                    var length = BinaryPrimitives.ReadUInt32LittleEndian(header);
                    if (length > c.ReadBufMax)
                    {
                        Fail(c, ReadbufSizeOver);
                        return;
                    }
                    var seq = BinaryPrimitives.ReadUInt32LittleEndian(header.AsSpan(4));
                    var options = BinaryPrimitives.ReadUInt16LittleEndian(header.AsSpan(8));
                    var payloadType = BinaryPrimitives.ReadUInt16LittleEndian(header.AsSpan(10));
                    var kind = header[12];
                    var payload = new byte[length];
                    await ReceiveAsync(c.Socket, payload);
                    Post(c, x => OnFrame(x, kind, seq, options, payloadType, payload));
                }
            }
            catch (Exception)
            {
                Post(c, Disconnect);
            }
        }

        static async Task ReceiveAsync(Socket socket, byte[] buffer)
        {
            for (var n = 0; n < buffer.Length;)
            {
                var read = await socket.ReceiveAsync(buffer.AsMemory(n), SocketFlags.None);
                if (read == 0) throw new EndOfStreamException();
                n += read;
            }
        }

        static unsafe void OnFrame(Connection c, byte kind, uint seq, ushort options, ushort payloadType, byte[] payload)
        {
            switch (kind)
            {
                case KindRecord:
                    if ((options & OnCrypt) != 0)
                    {
                        try { payload = Crypt(c, seq, !c.IsServerSide, payload, false); }
                        catch (Exception) { Disconnect(c); return; }
                    }
                    fixed (byte* p = payload)
                        c.OnReadRecord?.Invoke(c.Handle, c.Data, seq, options, payloadType, (IntPtr)p, (uint)payload.Length);
                    break;
                case KindKeyRequest:
                    // Answered with this side's public key, or with nothing when no cipher is set.
                    var key = c.Cipher != null && DeriveKey(c, payload) ? c.Cipher.PublicKey.ExportSubjectPublicKeyInfo() : Array.Empty<byte>();
                    Send(c, KindKeyResponse, 0, 0, key);
                    break;
                case KindKeyResponse:
                    if (c.Cipher != null && DeriveKey(c, payload)) c.OnKeyExchange?.Invoke(c.Handle, c.Data);
                    else Fail(c, KeyExchangeResponseError);
                    break;
            }
        }

        static bool DeriveKey(Connection c, byte[] peerKey)
        {
            try
            {
                using (var peer = ECDiffieHellman.Create())
                {
                    peer.ImportSubjectPublicKeyInfo(peerKey, out _);
                    c.Aes = new AesGcm(c.Cipher.DeriveKeyFromHash(peer.PublicKey, HashAlgorithmName.SHA256), 16);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>An error ends the connection: the error callback, then the disconnect callback.</summary>
        static void Fail(Connection c, int error) => Post(c, x =>
        {
            x.OnError?.Invoke(x.Handle, x.Data, error);
            Disconnect(x);
        });

        static void Disconnect(Connection c)
        {
            if (c.Closed) return;
            mrs_close(c.Handle);
            c.OnDisconnect?.Invoke(c.Handle, c.Data);
        }
    }
}
