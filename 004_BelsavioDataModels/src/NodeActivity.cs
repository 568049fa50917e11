/*
 * Node activity states, numbered 0 to 2 in declaration order.
 */
namespace Belsavio.DataModels
{
    public enum NodeActivity
    {
        Inactive,
        NewlyActive,
        Active,
    }
}
