/*
 * Builds and parses the bytes a client sends to the server. Every packet starts with an 8-byte
 * big-endian session token. A polling packet then carries either nothing or the polling opcode
 * plus a 2-byte packet id; any other packet carries an opcode and its raw body. Pack and Unpack
 * follow this one layout, and Polling and SendMessage are the factories that decide whether
 * IsPolling is set.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
namespace GeneratedCommon.Rts
{
	/// <summary>クライアントからサーバに送るパケット用構造体</summary>
	public struct ClientMessage
	{
		public SessionToken SessionToken {get;set;}
		public bool IsPolling {get;set;}
		public byte OpCode {get;set;}
		public ushort? PacketId {get;set;}
		public byte[] Body {get;set;}

		public byte[] Pack()
		{
			using (var stream = new MemoryStream())
			{
				Pack(stream);
				return stream.ToArray();
			}
		}

		void Pack(Stream s)
		{
			s.Write8(SessionToken);
			// Polling with no PacketId packs the token alone, which Unpack reads back as polling
			// with a null ack.
			if (IsPolling)
			{
				if (PacketId != null)
				{
					// polling時はPacketIdがニル（Pollingリクエストを受信済み）を送っても無視される
					// polling時にPacketIdをセットするのは、Pollingリクエストを
					// 一度も受信しない状態でpacketを受信した時、欠落を再送要求するため
					s.WriteByte(OpCodes.PollingOpCode);
					s.Write2(PacketId.Value);
				}
			}
			else
			{
				s.WriteByte(OpCode);
				if (Body != null) s.Write(Body, 0, Body.Length);
			}
		}

		public static ClientMessage Unpack(byte[] serialized)
		{
			if (serialized == null || serialized.Length < sizeof(long))
				throw new ArgumentException("serialized data is shorter than the session token.", "serialized");

			var token = serialized.Read8(0);
			// Marshal.SizeOf of the long token is 8, so the header is exactly the token's width.
			var headerSize = Marshal.SizeOf(token);
			if (serialized.Length <= headerSize) 
				// only token. polling.
				return Polling((SessionToken)token, null);

			var opCode = serialized[headerSize];
			var bodyPos = headerSize + Marshal.SizeOf(opCode);
			// Opcode 255 is reserved: any packet with it after the token is read as polling, never
			// as a message.
			if (opCode == OpCodes.PollingOpCode)
			{
				// polling with packetId.
				var ack = serialized.Length < bodyPos + sizeof(ushort) ? 0 : serialized.Read2(bodyPos);
				return Polling((SessionToken)token, (ushort)ack);
			}
			else
			{
				var bodySize = serialized.Length - bodyPos;
				// An opcode with nothing after it unpacks with a null body, matching Pack, which
				// writes no body bytes for null.
				var body = bodySize <= 0 ? null : new byte[bodySize];
				if(body != null)Array.Copy(serialized, bodyPos, body, 0, bodySize);
				return SendMessage((SessionToken)token, opCode, body);
			}
		}

		public static ClientMessage Polling(SessionToken sessionToken, ushort? ack)
		{
			return new ClientMessage { SessionToken = sessionToken, IsPolling = true, PacketId = ack };
		}

		public static ClientMessage SendMessage(SessionToken sessionToken, byte opCode, byte[] body)
		{
			return new ClientMessage { SessionToken = sessionToken, OpCode = opCode, Body = body };
		}
	}


}
