/*
 * Supplies and deletes a string tracking id.
 */
namespace Belsavio.Models
{
    public interface ITrackingIdManager
    {
        string GetTrackingId();
        void DeleteTrackingId();
    }
}
