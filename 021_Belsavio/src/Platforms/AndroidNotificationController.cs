namespace Belsavio.Platforms
{
    /// <summary>
    /// Stand-in for the device's toast notices, which these machines lack: nothing is shown.
    /// </summary>
    public static class AndroidNotificationController
    {
        public static void ShowToastBottom(string text)
        {
        }
    }
}
