namespace WelneLio.Randoms
{
    /// <summary>
    /// Base of the random generators: everything is drawn from NextUInt.
    /// </summary>
    public abstract class RandomBase
    {
        public abstract uint NextUInt();

        /// <summary>
        /// Bytes that SaveState writes and LoadState reads.
        /// </summary>
        public abstract int StateLength { get; }

        public abstract void SaveState(byte[] data, int offset = 0);

        public abstract void LoadState(byte[] data, int offset = 0);

        /// <summary>
        /// 0 以上 1 未満
        /// </summary>
        public double NextDouble() => NextUInt() / (uint.MaxValue + 1.0);

        public int Next() => (int)(NextUInt() >> 1);

        public int Next(int maxValue) => (int)(NextDouble() * maxValue);

        public int Next(int minValue, int maxValue) => minValue + (int)(NextDouble() * ((long)maxValue - minValue));

        /// <summary>
        /// minValue 以上 maxValue 未満
        /// </summary>
        public uint NextUInt(uint minValue, uint maxValue) => minValue + (uint)(NextDouble() * (maxValue - minValue));
    }
}
