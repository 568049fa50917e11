using System;

namespace WelneLio.Graphs
{
    /// <summary>
    /// Represents an absolute position.
    /// </summary>
    public struct Position : IEquatable<Position>
    {
        /// <summary>
        /// The absolute X position.
        /// </summary>
        public int X;

        /// <summary>
        /// The absolute Y position.
        /// </summary>
        public int Y;

        /// <summary>
        /// Initializes a new instnace of the <see cref="Position"/> class.
        /// </summary>
        /// <param name="x">The absolute X position.</param>
        /// <param name="y">The absolute Y position.</param>
        public Position(int x, int y)
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// Deconstructs this absolute position.
        /// </summary>
        /// <param name="x">The output parameter to get the absolute X position.</param>
        /// <param name="y">The output parameter to get the absolute Y position.</param>
        public void Deconstruct(out int x, out int y)
        {
            x = X;
            y = Y;
        }

        /// <summary>
        /// Returns a bool value whether this absolute position equals the other position.
        /// </summary>
        /// <param name="other">The position to be compared.</param>
        /// <returns>A bool value whether this absolute position equals the other position.</returns>
        public bool Equals(Position other) => X == other.X && Y == other.Y;

        /// <summary>
        /// Returns a bool value whether this absolute position equals the other position.
        /// </summary>
        /// <param name="obj">The position to be compared.</param>
        /// <returns>A bool value whether this absolute position equals the other position.</returns>
        public override bool Equals(object obj) => obj is Position && Equals((Position)obj);

        /// <summary>
        /// Gets a hash code of this position.
        /// </summary>
        /// <returns>A hash code of this position.</returns>
        public override int GetHashCode() => X.GetHashCode() * 374761393 + Y.GetHashCode();

        /// <summary>
        /// Returns a bool value whether the left-hand position equals the right-hand position.
        /// </summary>
        /// <param name="p">The position to be compared.</param>
        /// <param name="q">The position to be compared.</param>
        /// <returns>The operation result a bool value whether two positions are structurally equal.</returns>
        public static bool operator ==(Position p, Position q) => p.X == q.X && p.Y == q.Y;

        /// <summary>
        /// Returns a bool value whether the left-hand position does not equal the right-hand position.
        /// </summary>
        /// <param name="p">The position to be compared.</param>
        /// <param name="q">The position to be compared.</param>
        /// <returns>The operation result a bool value whether two positions are not structurally equal.</returns>
        public static bool operator !=(Position p, Position q) => p.X != q.X || p.Y != q.Y;

        /// <summary>
        /// Gets the squared length of the vector between two given positions.
        /// </summary>
        /// <param name="p">The position where the length begins at.</param>
        /// <param name="q">The position where the length ends at.</param>
        /// <returns>The squared length of the vector between two given positions.</returns>
        public static int LengthSquared(Position p, Position q)
        {
            // For example, (0, 0) and (3, 4) give 25. The int arithmetic runs unchecked by
            // default, so very distant coordinates wrap around instead of throwing.
            var dx = p.X - q.X;
            var dy = p.Y - q.Y;
            return dx * dx + dy * dy;
        }

        /// <summary>
        /// Returns a string that represents the current position.
        /// </summary>
        /// <returns>A string that represents the position.</returns>
        public override string ToString() => string.Format($"({X}, {Y})");
    }
}
