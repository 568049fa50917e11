/*
 * Low-level helpers for the packed binary format: they write and read 32-bit length-prefixed UTF-8
 * fields and raw 32- and 64-bit integers in the machine's byte order, decode encoded bytes into a
 * string, and copy memory in blocks. Readers check bounds against the byte array and advance an
 * offset held by the caller, while writers advance a raw pointer and rely on the caller to have
 * sized the buffer.
 */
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

        public static unsafe byte* SerializeTo(Utf8ArraySegment text, byte* ptr)
        {
            // A null segment is written as length 0 with no bytes, the same as an empty one.
            var length = text.IsNull ? 0 : text.Length;
            *((int*)ptr) = length;
            ptr += sizeof(int);

            if (!text.IsNull) text.Utf8.Copy(ptr);

            ptr += length;
            return ptr;
        }

        public static Utf8ArraySegment GetString(byte[] buffer, ref int offset)
        {
            var length = SerializeHelper.GetInt32(buffer, offset);
            offset += sizeof(int);
            // A zero length yields a default segment instead of one built from buffer, so empty
            // and null fields read back alike.
            if (length == 0) return new Utf8ArraySegment();
            // Rejects negative lengths and lengths that run past the end of buffer; with 3 bytes
            // left, a length of 5 throws.
            if (length < 0 || buffer.Length - offset < length) throw new ArgumentOutOfRangeException(nameof(buffer));

            var value = new Utf8ArraySegment(buffer, offset, length);
            offset += length;

            return value;
        }

        public static unsafe int GetInt32(byte[] buffer, int offset)
        {
            // The bounds check runs before buffer[0] is taken, so an empty or short buffer throws
            // instead of being read past its end; the value is read in the machine's byte order.
            if (offset < 0 || buffer.Length - offset < sizeof(int)) throw new ArgumentOutOfRangeException(nameof(offset));
            fixed (byte* b = &buffer[0])
            {
                return *(int*)(b + offset);
            }
        }

        public static unsafe long GetInt64(byte[] buffer, int offset)
        {
            // The same check as GetInt32, for 8 bytes.
            if (offset < 0 || buffer.Length - offset < sizeof(long)) throw new ArgumentOutOfRangeException(nameof(offset));
            fixed (byte* b = &buffer[0])
            {
                return *(long*)(b + offset);
            }
        }
        public static unsafe string GetString(Encoding enc, byte* ptr, int byteLength)
        {
            // Counts the characters first, creates a string of exactly that length, then decodes
            // straight into its memory.
            var length = enc.GetCharCount(ptr, byteLength);
            var value = new string('\0', length);
            fixed (void* c = value)
            {
                enc.GetChars(ptr, byteLength, (char*)c, length);
            }

            return value;
        }

        public static unsafe void CopyTo(byte* source, byte* destination, int length)
        {
            // Copies in 64-byte rounds of eight longs, then 8-byte steps, then at most one 4-byte
            // step, then single bytes; 75 bytes take one 64-byte round, one 8-byte step and three
            // single bytes.
            if (length >= 4)
            {
                if (length >= 8)
                {
                    while (length >= 64)
                    {
                        *(long*)destination = *(long*)source;
                        *(long*)(destination + 8) = *(long*)(source + 8);
                        *(long*)(destination + 16) = *(long*)(source + 16);
                        *(long*)(destination + 24) = *(long*)(source + 24);
                        *(long*)(destination + 32) = *(long*)(source + 32);
                        *(long*)(destination + 40) = *(long*)(source + 40);
                        *(long*)(destination + 48) = *(long*)(source + 48);
                        *(long*)(destination + 56) = *(long*)(source + 56);
                        length -= 64;
                        source += 64;
                        destination += 64;
                    }
                    while (length >= 8)
                    {
                        *(long*)(destination) = *(long*)(source);
                        length -= 8;
                        source += 8;
                        destination += 8;
                    }
                }
                if (length >= 4)
                {
                    *(uint*)destination = *(uint*)source;
                    length -= 4;
                    source += 4;
                    destination += 4;
                }
            }

            while (length > 0)
            {
                *destination = *source;
                length--;
                source++;
                destination++;
            }
        }
    }
}
