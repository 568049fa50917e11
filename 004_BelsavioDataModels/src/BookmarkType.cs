/*
 * Three explicit codes 0 to 2, with Favorite as the default.
 */
namespace Belsavio.DataModels
{
    public enum BookmarkType
    {
        Favorite = 0x00,
        Hostile = 0x01,
        Friendly = 0x02,
    }
}
