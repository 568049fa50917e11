/*
 * World kinds: Normal is 0, the default, and Colosseum is 1.
 */
namespace Belsavio.DataModels
{
    public enum WorldType
    {
        Normal = 0,
        Colosseum = 1,
    }
}
