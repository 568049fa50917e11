/*
 * Which wounded soldiers are aggregated: Any is 0, Normal 1 and LightMode 2.
 */
namespace Belsavio.DataModels
{
    public enum WoundedSoldiersAggregationTarget
    {
        Any = 0,
        Normal  = 1,
        LightMode = 2,
    }
}
