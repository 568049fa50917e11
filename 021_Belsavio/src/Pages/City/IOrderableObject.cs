/*
 * Declares a read-only float Order that implementing types expose.
 */
namespace Belsavio.Pages.City
{
    public interface IOrderableObject
    {
        float Order { get; }
    }
}
