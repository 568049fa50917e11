using System;
using System.Text;
using Utf8Utils.Collections;
using Utf8Utils.Text;

namespace ChatService
{
    public class SerializeHelper
    {
        public static int GetSerializationSize(Utf8ArraySegment text)
        {
            return sizeof(int) + text.Length;
        }

        /// <summary>
        /// A null segment is written as length 0 with no payload; GetString reads it back as a
        /// default segment, so null and empty are not told apart.
        /// </summary>
        public static unsafe byte* SerializeTo(Utf8ArraySegment text, byte* ptr)
        {
            var length = text.IsNull ? 0 : text.Length;
            *((int*)ptr) = length;
            ptr += sizeof(int);

            var dest = (IntPtr)ptr;
            {
                var textDest = (byte*)dest;
                if (!text.IsNull) text.Utf8.Copy(textDest);
            }

            ptr += length;
            return ptr;
        }

        /// <summary>
        /// Returns a segment over buffer without copying, and advances offset past it.
        /// </summary>
        public static Utf8ArraySegment GetString(byte[] buffer, ref int offset)
        {
            var length = SerializeHelper.GetInt32(buffer, offset);
            offset += sizeof(int);
            if (length == 0) return new Utf8ArraySegment();
            // Checks the declared length against the bytes that remain, so a corrupt prefix cannot
            // read past the buffer.
            if (length < 0 || buffer.Length - offset < length) throw new ArgumentOutOfRangeException(nameof(buffer));

            var value = new Utf8ArraySegment(buffer, offset, length);
            offset += length;

            return value;
        }

        public static unsafe int GetInt32(byte[] buffer, int offset)
        {
            // The bounds check is needed because the pointer read below is not checked. The read
            // uses the machine's byte order.
            if (offset < 0 || buffer.Length - offset < sizeof(int)) throw new ArgumentOutOfRangeException(nameof(offset));
            fixed (byte* b = &buffer[0])
            {
                return *(int*)(b + offset);
            }
        }

        public static unsafe long GetInt64(byte[] buffer, int offset)
        {
            if (offset < 0 || buffer.Length - offset < sizeof(long)) throw new ArgumentOutOfRangeException(nameof(offset));
            fixed (byte* b = &buffer[0])
            {
                return *(long*)(b + offset);
            }
        }
        public static unsafe string GetString(Encoding enc, byte* ptr, int byteLength)
        {
            var length = enc.GetCharCount(ptr, byteLength);
            var value = new string('\0', length);
            fixed (void* c = value)
            {
                enc.GetChars(ptr, byteLength, (char*)c, length);
            }

            return value;
        }

        /// <summary>
        /// Copies in 64-, 8- and 4-byte blocks, then single bytes. The ranges must not overlap.
        /// Example: 75 bytes go as one 64-byte block, one 8-byte block, then 3 single bytes.
        /// </summary>
        public static unsafe void CopyTo(byte* a, byte* b, int length)
        {
            if (length >= 4)
            {
                if (length >= 8)
                {
                    while (length >= 64)
                    {
                        *(long*)b = *(long*)a;
                        *(long*)(b + 8) = *(long*)(a + 8);
                        *(long*)(b + 16) = *(long*)(a + 16);
                        *(long*)(b + 24) = *(long*)(a + 24);
                        *(long*)(b + 32) = *(long*)(a + 32);
                        *(long*)(b + 40) = *(long*)(a + 40);
                        *(long*)(b + 48) = *(long*)(a + 48);
                        *(long*)(b + 56) = *(long*)(a + 56);
                        length -= 64;
                        a += 64;
                        b += 64;
                    }
                    while (length >= 8)
                    {
                        *(long*)(b) = *(long*)(a);
                        length -= 8;
                        a += 8;
                        b += 8;
                    }
                }
                if (length >= 4)
                {
                    *(uint*)b = *(uint*)a;
                    length -= 4;
                    a += 4;
                    b += 4;
                }
            }

            while (length > 0)
            {
                *b = *a;
                length--;
                a++;
                b++;
            }
        }
    }
}
