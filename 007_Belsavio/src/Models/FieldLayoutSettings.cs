/*
 * Bundles a terrain-loading delegate and a field dimension into one value that compares by
 * content: two settings are equal when their loaders are equal delegates and their dimensions are
 * equal.
 */
using System;
using System.Threading.Tasks;
using Belsavio.DataModels;

namespace Belsavio.Models {
    public struct FieldLayoutSettings : IEquatable<FieldLayoutSettings> {
        /// <summary>
        /// Takes an int and asynchronously returns bytes; it may be null.
        /// </summary>
        public Func<int, Task<byte[]>> TerrainLoader {
            get;
            set;
        }
        public FieldDimension Dimention {
            get;
            set;
        }

        public FieldLayoutSettings(Func<int, Task<byte[]>> terrainLoader, FieldDimension dimention) {
            this.TerrainLoader = terrainLoader;
            this.Dimention = dimention;
        }

#region Equality
        public bool Equals(FieldLayoutSettings other)
            => TerrainLoader == other.TerrainLoader && Dimention == other.Dimention;
        public override bool Equals(object obj)
            => obj is FieldLayoutSettings && Equals((FieldLayoutSettings)obj);
        /// <summary>
        /// Combines the two hashes with XOR; a null loader contributes 0.
        /// </summary>
        public override int GetHashCode()
            => (TerrainLoader?.GetHashCode() ?? 0) ^ Dimention.GetHashCode();

        /// <summary>
        /// Repeats the comparison from Equals rather than calling it, so changing what counts as
        /// equal means updating Equals, == and != together.
        /// </summary>
        public static bool operator ==(FieldLayoutSettings p, FieldLayoutSettings q)
            => p.TerrainLoader == q.TerrainLoader && p.Dimention == q.Dimention;
        public static bool operator !=(FieldLayoutSettings p, FieldLayoutSettings q)
            => p.TerrainLoader != q.TerrainLoader || p.Dimention != q.Dimention;
#endregion
    }
}
