/*
 * Valiant kinds; Hero is the only member, set to 1.
 */
namespace Belsavio.DataModels
{
    public enum ValiantType
    {
        Hero = 1,
    }
}
