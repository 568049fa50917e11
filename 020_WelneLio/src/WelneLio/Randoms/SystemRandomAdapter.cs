/*
 * Wraps a RandomBase in a System.Random subclass, so code that expects System.Random draws from
 * the wrapped generator's sequence through the forwarded overloads.
 */
using System;

namespace WelneLio.Randoms
{
    /// <summary>
    /// Represents a System.Random adapter for this random number library.
    /// </summary>
    internal class SystemRandomAdapter : Random
    {
        /// <summary>
        /// Each forwarding override advances this generator's state.
        /// </summary>
        private RandomBase _random;

        public SystemRandomAdapter(RandomBase random)
        {
            _random = random;
        }

        public override int Next() => _random.Next();

        public override double NextDouble() => _random.NextDouble();

        public override int Next(int maxValue) => _random.Next(maxValue);

        public override int Next(int minValue, int maxValue) => _random.Next(minValue, maxValue);

        /// <summary>
        /// Byte filling is not forwarded; it throws NotSupportedException.
        /// </summary>
        public override void NextBytes(byte[] buffer) => throw new NotSupportedException();
    }
}
