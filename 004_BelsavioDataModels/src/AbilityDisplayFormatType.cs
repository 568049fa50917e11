/*
 * Five format kinds, numbered 0 through 4 in the order listed.
 */
namespace Belsavio.DataModels
{
    public enum AbilityDisplayFormatType
    {
        AbilityType,
        Normal,
        Percent,
        Ratio,
        Absolute,
    }
}
