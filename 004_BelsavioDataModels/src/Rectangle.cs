/*
 * An immutable integer bounding box given by its minimum and maximum X and Y. The constructor
 * stores the four values as given, without checking that each minimum is at most its maximum.
 */
#pragma warning disable 108,114
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public struct Rectangle
    {
        /// <summary>
        /// X座標の最小値
        /// </summary>
        public int MinX { get; }
        /// <summary>
        /// Y座標の最小値
        /// </summary>
        public int MinY { get; }
        /// <summary>
        /// X座標の最大値
        /// </summary>
        public int MaxX { get; }
        /// <summary>
        /// Y座標の最大値
        /// </summary>
        public int MaxY { get; }

        public Rectangle(int minX, int minY, int maxX, int maxY)
        {
            MinX = minX;
            MinY = minY;
            MaxX = maxX;
            MaxY = maxY;
        }
    }
}
