namespace WelneLio.Inventories
{
    /// <summary>
    /// The key an inventory files an item under. Integer keys are held as long, so an int and a
    /// long of the same value are the same identity.
    /// </summary>
    public struct Identity : System.IEquatable<Identity>
    {
        readonly object _key;

        public Identity(long key) { _key = key; }

        public Identity(object key)
        {
            _key = key is int ? (long)(int)key : key;
        }

        /// <summary>
        /// The integer key.
        /// </summary>
        public long Value => (long)_key;
        public int AsInt() => (int)Value;
        public bool IsInt() => _key is long;

        public bool Equals(Identity other) => Equals(_key, other._key);
        public override bool Equals(object obj) => obj is Identity && Equals((Identity)obj);
        public override int GetHashCode() => _key?.GetHashCode() ?? 0;
        public override string ToString() => _key?.ToString() ?? "";

        public static bool operator ==(Identity x, Identity y) => x.Equals(y);
        public static bool operator !=(Identity x, Identity y) => !x.Equals(y);
        public static implicit operator Identity(int key) => new Identity(key);
        public static implicit operator Identity(long key) => new Identity(key);
        public static implicit operator Identity(int? key) => key.HasValue ? new Identity(key.Value) : default(Identity);

        /// <summary>
        /// The key as filed, for keys that are not integers (a report id, a chat id).
        /// </summary>
        public object Key => _key;
        public bool HasValue => _key != null;
    }

    public interface IIdentifiable
    {
        Identity Id { get; }
    }
}
