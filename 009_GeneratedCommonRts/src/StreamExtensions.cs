/*
 * Big-endian integer helpers for the packet framing, in 1- to 4-byte and 8-byte widths. The Stream
 * readers return null if the stream ends partway through a value. The byte-array readers assume
 * enough bytes follow pos and throw IndexOutOfRangeException otherwise.
 */
using System.IO;

namespace GeneratedCommon.Rts
{
	public static class StreamExtensions
	{
		public static void Write8(this Stream s, long value)
		{
			// Writes the high 32 bits first, so Read8 can rebuild the value from two Read4 calls
			// in the same order.
			Write4(s, (int)(value >> 32));
			Write4(s, (int)value);
		}

		public static byte[] ToBytes(int value)
		{
			var result = new byte[4];
			result[0] = (byte)(value >> (8 * 3));
			result[1] = (byte)(value >> (8 * 2));
			result[2] = (byte)(value >> (8 * 1));
			result[3] = (byte)(value >> (8 * 0));

			return result;
		}

		public static byte[] ToBytes(long value)
		{
			var result = new byte[8];
			result[0] = (byte)(value >> (8 * 7));
			result[1] = (byte)(value >> (8 * 6));
			result[2] = (byte)(value >> (8 * 5));
			result[3] = (byte)(value >> (8 * 4));
			result[4] = (byte)(value >> (8 * 3));
			result[5] = (byte)(value >> (8 * 2));
			result[6] = (byte)(value >> (8 * 1));
			result[7] = (byte)(value >> (8 * 0));

			return result;
		}

		public static void Write4(this Stream s, int value)
		{
			s.WriteByte((byte)(0xff & (value >> (8 * 3))));
			s.WriteByte((byte)(0xff & (value >> (8 * 2))));
			s.WriteByte((byte)(0xff & (value >> (8 * 1))));
			s.WriteByte((byte)(0xff & (value >> (8 * 0))));
		}
		public static long Read8(this byte[] data, int pos)
		{
			return Pack(Read4(data, pos), Read4(data, pos + 4));
		}

		static long Pack(int high, int low)
		{
			// Casting low through uint stops sign extension. For example, high 1 and low -1 give
			// 0x00000001FFFFFFFF; without the cast, the -1 would fill the high half with ones.
			var h = (((ulong)high) << 32);
			var l = ((uint)low);
			var u = h | l;
			return (long)u;
		}
		public static int Read4(this byte[] data, int pos)
		{
			// Each byte becomes an int before shifting, so a first byte of 0x80 or more gives a
			// negative result, which round-trips Write4 for negative ints.
			return (data[pos] << (8 * 3)) | (data[pos + 1] << (8 * 2)) | (data[pos + 2] << (8 * 1)) | data[pos + 3];
		}
		public static long? Read8(this Stream s)
		{
			// Both halves are read before the null check, so bytes already taken from the stream
			// are gone even when null is returned.
			var h = s.Read4();
			var l = s.Read4();
			if (h == null || l == null) return null;

			return Pack(h ?? 0, l ?? 0);
		}
		public static int? Read4(this Stream s)
		{
			return Read(s, 4);
		}

		public static void Write3(this Stream s, int value)
		{
			s.WriteByte((byte)(0xff & (value >> (8 * 2))));
			s.WriteByte((byte)(0xff & (value >> (8 * 1))));
			s.WriteByte((byte)(0xff & (value >> (8 * 0))));
		}

		public static int Read3(this byte[] data, int pos)
		{
			return (data[pos] << (8 * 2)) | (data[pos + 1] << (8 * 1)) | data[pos + 2];
		}
		public static int? Read3(this Stream s)
		{
			return Read(s, 3);
		}

		public static void Write2(this Stream s, ushort value)
		{
			s.WriteByte((byte)(0xff & (value >> (8 * 1))));
			s.WriteByte((byte)(0xff & (value >> (8 * 0))));
		}
		public static int Read2(this byte[] data, int pos)
		{
			return (data[pos] << (8 * 1)) | data[pos + 1];
		}
		public static int? Read2(this Stream s)
		{
			return Read(s, 2);
		}
		public static int? Read1(this Stream s)
		{
			return Read(s, 1);
		}

		/// <summary>
		/// Builds the value most significant byte first; for example, bytes 0x01 0x02 give 258. End
		/// of stream returns null and drops the partial value. Counts above 4 would shift early
		/// bytes out of the int.
		/// </summary>
		static int? Read(Stream s, int byteCount)
		{
			var result = 0;
			for (var i = 0; i < byteCount; i++)
			{
				var bt = s.ReadByte();
				if (bt == -1) return null;
				result = (result << 8) | bt;
			}

			return result;
		}
	}
}
