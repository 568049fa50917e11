/*
 * Three codes 0 to 2, with Movable as the default 0.
 */
namespace Belsavio.DataModels
{
    public enum BuildingMovability
    {
        Movable = 0,
        Immovable = 1,
        HasJob = 2,
    }
}
