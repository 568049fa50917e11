/*
 * Maps an Angle to Unity degrees as 90 minus its degree, e.g. 0 becomes 90 and 90 becomes 0.
 */
using WelneLio.Support;

namespace WelneLio.Support.Unity
{
    public static class AngleExtensions
    {
        public static float ToUnityDegree(this Angle v) => 90 - v.Degree;
        public static UnityEngine.Vector3 ToUnityEularZ(this Angle v) => new UnityEngine.Vector3(0, 0, v.ToUnityDegree());
    }
}
