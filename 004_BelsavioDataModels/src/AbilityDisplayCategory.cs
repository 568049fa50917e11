/*
 * Four display categories, numbered 0 to 3 in the order listed.
 */
namespace Belsavio.DataModels
{
    public enum AbilityDisplayCategory
    {
        Battle,
        Economy,
        Valiant,
        Other,
    }
}
