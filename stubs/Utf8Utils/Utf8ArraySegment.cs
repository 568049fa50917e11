// Stand-in for the Utf8Utils library: a UTF-8 byte segment, compared by content, with JSON string unescaping.
using System;
using System.Text;

namespace Utf8Utils.Text
{
    public struct Utf8ArraySegment : IEquatable<Utf8ArraySegment>
    {
        public ArraySegment<byte> Utf8 { get; }

        public Utf8ArraySegment(byte[] array) : this(array, 0, array.Length) { }

        public Utf8ArraySegment(byte[] array, int offset, int count) => Utf8 = new ArraySegment<byte>(array, offset, count);

        public bool IsNull => Utf8.Array == null;
        public int Length => Utf8.Count;

        public ArraySegment<byte>.Enumerator GetEnumerator() => Utf8.GetEnumerator();

        public bool Equals(Utf8ArraySegment other) => Utf8.AsSpan().SequenceEqual(other.Utf8.AsSpan());
        public override bool Equals(object obj) => obj is Utf8ArraySegment other && Equals(other);
        public static bool operator ==(Utf8ArraySegment a, Utf8ArraySegment b) => a.Equals(b);
        public static bool operator !=(Utf8ArraySegment a, Utf8ArraySegment b) => !a.Equals(b);

        // FNV-1a, the same in every process.
        public override int GetHashCode()
        {
            var hash = 2166136261;
            foreach (var b in Utf8.AsSpan()) hash = (hash ^ b) * 16777619;
            return (int)hash;
        }

        public override string ToString() => IsNull ? null : Encoding.UTF8.GetString(Utf8);

        public Utf8ArraySegment Unescape() => new Utf8ArraySegment(Encoding.UTF8.GetBytes(UnescapeToString()));

        /// <summary>Decodes the JSON string escapes (\" \\ \/ \b \f \n \r \t \uXXXX).</summary>
        public string UnescapeToString()
        {
            var s = ToString();
            if (s == null || s.IndexOf('\\') < 0) return s;
            var sb = new StringBuilder(s.Length);
            for (var i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
                var c = s[++i];
                switch (c)
                {
                    case 'b': sb.Append('\b'); break;
                    case 'f': sb.Append('\f'); break;
                    case 'n': sb.Append('\n'); break;
                    case 'r': sb.Append('\r'); break;
                    case 't': sb.Append('\t'); break;
                    case 'u' when i + 4 < s.Length:
                        sb.Append((char)Convert.ToUInt16(s.Substring(i + 1, 4), 16));
                        i += 4;
                        break;
                    default: sb.Append(c); break;
                }
            }
            return sb.ToString();
        }
    }

    public struct Utf8Array
    {
        public byte[] Array { get; }

        public Utf8Array(string text) => Array = Encoding.UTF8.GetBytes(text);

        public static explicit operator Utf8ArraySegment(Utf8Array a) => new Utf8ArraySegment(a.Array);
    }
}
