/*
 * Declares an empty internal class with no members or behavior.
 */
namespace Belsavio.Mock.Field
{
    internal class OperationManager
    {
    }
}
