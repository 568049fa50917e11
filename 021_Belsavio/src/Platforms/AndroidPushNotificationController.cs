using System.Threading.Tasks;

namespace Belsavio.Platforms
{
    /// <summary>
    /// Stand-in for the device's push service, which these machines lack: no device token is
    /// registered (the login sends none) and no notification is ever shown.
    /// </summary>
    public class AndroidPushNotificationController : IPushNotificationController
    {
        public Task<string> GetDeviceTokenAsync()
        {
            return Task.FromResult<string>(null);
        }

        public void Clear()
        {
        }
    }
}
