using UnityEngine;

namespace Belsavio.Common
{
    /// <summary>
    /// A data model position as an engine vector.
    /// </summary>
    public static class PositionExtensions
    {
        public static Vector2 ToVector2(this DataModels.Position position)
        {
            return new Vector2(position.X, position.Y);
        }

        public static Vector3 ToVector3(this DataModels.Position position)
        {
            return new Vector3(position.X, position.Y, 0);
        }
    }
}
