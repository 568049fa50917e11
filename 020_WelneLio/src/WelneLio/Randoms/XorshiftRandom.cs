using System;
using System.Runtime.CompilerServices;

namespace WelneLio.Randoms
{
    /// <summary>
    /// Xorshift is an extremely fast pseudo-random number generator
    /// without compromising randomness.
    /// </summary>
    /// See Also:
    /// [Xorshift RNGs | Journal of Statistical Software website](https://www.jstatsoft.org/index.php/jss/article/view/v008i14/916)
    public class XorshiftRandom : RandomBase
    {
        /// <summary>
        /// These four 32-bit words are the whole generator state, which is why StateLength is 16
        /// bytes.
        /// </summary>
        private uint x, y, z, w;

        /// <summary>
        /// Initializes a new instnace of the <see cref="XorshiftRandom"/> class.
        /// The seed value is taken from the ticks of the current time.
        /// </summary>
        public XorshiftRandom()
            : this((ulong)DateTime.Now.Ticks)
        {
        }

        /// <summary>
        /// Initializes a new instnace of the <see cref="XorshiftRandom"/> class.
        /// </summary>
        /// <param name="seed">The seed value.</param>
        public XorshiftRandom(uint seed)
            : this((ulong)seed + ((ulong)seed << 32))
        {
        }

        /// <summary>
        /// Initializes a new instnace of the <see cref="XorshiftRandom"/> class.
        /// </summary>
        /// <param name="seed">The seed value.</param>
        public XorshiftRandom(ulong seed)
        {
            // Each word mixes the seed, shifted by 0, 8, 16 or 24 bits, into a fixed constant. The
            // uint constructor copies its seed into both halves, so seed 1 becomes
            // 0x0000000100000001.
            x = 123456789 ^ (uint)seed;
            y = 362436069 ^ (uint)(seed >> 8);
            z = 521288629 ^ (uint)(seed >> 16);
            w = 88675123 ^ (uint)(seed >> 24);
        }

        public override uint NextUInt()
        {
            // One xorshift128 step with shift amounts 11, 8 and 19. The words rotate down and only
            // w receives newly mixed bits.
            var t = x ^ (x << 11);
            x = y;
            y = z;
            z = w;
            w = w ^ (w >> 19) ^ (t ^ (t >> 8));
            return w;
        }

        /// <summary>
        /// Four uint words of 4 bytes each.
        /// </summary>
        public override int StateLength => 16;

        public unsafe override void SaveState(byte[] data, int offset = 0)
        {
            // Writes through a raw pointer, so data must hold at least StateLength bytes from
            // offset. The words are stored in the machine's native byte order.
            fixed (byte* p = data)
            {
                var pp = (uint*)(p + offset);
                *pp = x;
                pp[1] = y;
                pp[2] = z;
                pp[3] = w;
            }
        }

        /// <summary>
        /// Reads the words back in the same x, y, z, w order that SaveState writes them. Loading a
        /// saved state resumes the exact same sequence.
        /// </summary>
        public unsafe override void LoadState(byte[] data, int offset = 0)
        {
            fixed (byte* p = data)
            {
                var pp = (uint*)(p + offset);
                x = *pp;
                y = pp[1];
                z = pp[2];
                w = pp[3];
            }
        }
    }
}
