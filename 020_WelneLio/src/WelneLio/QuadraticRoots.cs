/*
 * Holds the two solutions of a quadratic equation as one read-only pair of floats.
 */
namespace WelneLio
{
    /// <summary>
    /// 2つの解 (小さい方が Origin)。解がなければ NaN
    /// </summary>
    public struct QuadraticRoots
    {
        public readonly float Origin;
        public readonly float Destination;

        /// <summary>
        /// Stores both values as given, without sorting them.
        /// </summary>
        public QuadraticRoots(float origin, float destination) => (Origin, Destination) = (origin, destination);
    }
}
