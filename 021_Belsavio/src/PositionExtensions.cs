/*
 * Turns a Position into Unity vectors by copying X and Y; the Vector2 form simply has no depth.
 */
using Belsavio.DataModels;
using UnityEngine;

namespace Belsavio
{
    public static class PositionExtensions
    {
        /// <summary>
        /// 配置座標をローカル座標にする。z は 0。
        /// </summary>
        public static Vector3 ToVector3(this Position position)
        {
            return new Vector3(position.X, position.Y, 0);
        }

        public static Vector2 ToVector2(this Position position)
        {
            return new Vector2(position.X, position.Y);
        }
    }
}
