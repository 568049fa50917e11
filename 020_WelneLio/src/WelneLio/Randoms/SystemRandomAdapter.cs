using System;

namespace WelneLio.Randoms
{
    /// <summary>
    /// Represents a System.Random adapter for this random number library.
    /// </summary>
    internal class SystemRandomAdapter : Random
    {
        private RandomBase _r;

        /// <summary>
        /// Lets APIs that expect System.Random draw from the same RandomBase sequence. NextBytes is
        /// not forwarded and throws NotSupportedException.
        /// </summary>
        public SystemRandomAdapter(RandomBase rand)
        {
            _r = rand;
        }

        public override int Next() => _r.Next();

        public override double NextDouble() => _r.NextDouble();

        public override int Next(int maxValue) => _r.Next(maxValue);

        public override int Next(int minValue, int maxValue) => _r.Next(minValue, maxValue);

        public override void NextBytes(byte[] buffer) => throw new NotSupportedException();
    }
}
