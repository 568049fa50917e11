/*
 * Two matching modes: Equals is 0 and Includes is 1.
 */
namespace Belsavio.DataModels
{
    public enum AbilitySituationAggregationType
    {
        Equals,
        Includes,
    }
}
