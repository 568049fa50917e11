/*
 * Chat channels numbered 1 to 3; a default 0 matches none.
 */
namespace Belsavio.DataModels
{
    public enum ChatType
    {
        World = 1,
        Alliance = 2,
        Group = 3,
    }
}
