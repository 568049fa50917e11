// Stand-in for the Utf8Utils library: raw byte copies between arrays and pointers.
using System;

namespace Utf8Utils.Collections
{
    public static unsafe class ArraySegmentExtensions
    {
        public static void Copy(byte* src, byte* dest, int length) => Buffer.MemoryCopy(src, dest, length, length);

        public static void Copy(this ArraySegment<byte> segment, byte* dest) => segment.AsSpan().CopyTo(new Span<byte>(dest, segment.Count));
    }
}
