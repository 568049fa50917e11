/*
 * Pairs a valiant's id with the skill points it has left in one tree, as built by
 * GetAvailablePoint.
 */
namespace Belsavio.DataModels
{
    public class ValiantAvailablePoint
    {
        public int ValiantId { get; }
        public int Point { get; }

        public ValiantAvailablePoint(int valiantId, int point)
        {
            ValiantId = valiantId;
            Point = point;
        }
    }
}
