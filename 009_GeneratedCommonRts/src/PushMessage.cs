/*
 * Builds and parses the bytes a server pushes to a client. A packet is a 2-byte big-endian packet
 * id followed by zero or more messages. Each message is a 1-byte opcode, a 3-byte big-endian body
 * length, then the body. PushPacket.Pack writes each message in turn, and PushPacket.Unpack reads
 * messages until the stream runs out of bytes.
 */
using System.Collections.Generic;
using System.IO;
using GeneratedCommon.Api;

namespace GeneratedCommon.Rts
{
	/// <summary>サーバからクライアントに送るパケット用構造体</summary>
	public struct PushMessage
	{
		public byte OpCode { get; private set; }
		public byte[] Body { get; private set; }

		public PushMessage(byte opCode, byte[] body)
		{
			OpCode = opCode;
			Body = body;
		}


		public void Pack(Stream s)
		{
			s.WriteByte(OpCode);
			if (Body != null)
			{
				// The length field is three bytes, so it can encode at most 16,777,215.
				s.Write3(Body.Length);
				if (Body.Length != 0) s.Write(Body, 0, Body.Length);
			}
			else
			{
				// A null body is written as length 0, so it reads back the same way as an empty
				// body: null.
				s.Write3(0);
			}
		}

		internal static PushMessage? Unpack(Stream s)
		{
			var opCode = s.Read1();
			// Reaching end of stream before an opcode ends the message list.
			if (opCode == null) return null;

			// If the stream ends after the opcode but inside the length, the message still comes
			// back, with a null body.
			var size = s.Read3();

			// この実装だと、 msg=null と msg=new byte[0]{} が区別できない・・・
			return size == null || size == 0
				? new PushMessage((byte)opCode.Value, null)
				: new PushMessage((byte)opCode.Value, Unpack(s, size.Value));
		}

		static byte[] Unpack(Stream s, int size)
		{
			// On seekable streams, a declared size larger than the bytes left throws before any
			// buffer is allocated.
			if (size < 0 || (s.CanSeek && size > s.Length - s.Position))
				throw new NetworkClientException("message size exceeds the remaining data.", null, true);

			var result = new byte[size];
			s.Read(result, 0, size);
			return result;
		}
	}

	public struct PushPacket
	{
		public ushort PacketId { get; private set; }
		public IEnumerable<PushMessage> Messages { get; private set; }

		public PushPacket(ushort packetId, IEnumerable<PushMessage> messages)
		{
			PacketId = packetId;
			Messages = messages;
		}

		public void Pack(Stream s)
		{
			s.Write2(PacketId);
			if (Messages != null)
			{
				foreach (var t in Messages)
				{
					t.Pack(s);
				}
			}
		}

		public static PushPacket Unpack(byte[] data)
		{
			// Two bytes are the minimum, enough for the packet id alone.
			if (data == null || data.Length < 2)
				throw new NetworkClientException("data must not be empty.", null, true);

			using (var ms = new MemoryStream(data))
			{
				return Unpack(ms);
			}
		}

		public static PushPacket Unpack(Stream s)
		{
			var pid = s.Read2();
			if (pid == null) throw new NetworkClientException("stream must not be empty.", null, true);

			var packet = pid.Value;
			var messages = new List<PushMessage>();
			PushMessage? m;
			// Stops at the first message whose opcode can't be read, so trailing messages follow
			// one another with no count field.
			while ((m = PushMessage.Unpack(s)) != null)
			{
				messages.Add(m.Value);
			}
			return new PushPacket((ushort)packet, messages);
		}
	}
}
