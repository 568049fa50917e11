/*
 * World filter modes: WhiteList is 0, the default, and BlackList is 1.
 */
namespace Belsavio.DataModels
{
    public enum WorldFilterConditionType
    {
        WhiteList = 0,
        BlackList = 1,
    }
}
