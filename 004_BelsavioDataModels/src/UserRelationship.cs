/*
 * How users relate: None is 0, Self 1, Allied 2 and Other 3.
 */
namespace Belsavio.DataModels
{
    public enum UserRelationship
    {
        None   = 0,
        Self   = 1,
        Allied = 2,
        Other  = 3,
    }
}
