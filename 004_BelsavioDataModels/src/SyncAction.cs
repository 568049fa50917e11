/*
 * Change kinds applied during sync: Add is 0, Remove 1 and Update 2.
 */
namespace Belsavio.DataModels
{
    public enum SyncAction
    {
        Add,
        Remove,
        Update,
    }
}
