using System.Threading.Tasks;

namespace Belsavio.Platforms
{
    /// <summary>
    /// The device's push notification service: its device token for the server, and clearing the
    /// notifications shown.
    /// </summary>
    public interface IPushNotificationController
    {
        Task<string> GetDeviceTokenAsync();

        void Clear();
    }
}
