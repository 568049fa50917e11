/*
 * Social service types; Facebook is the only member, set to 1.
 */
namespace Belsavio.DataModels
{
    public enum SocialType
    {
        Facebook = 1,
    }
}
