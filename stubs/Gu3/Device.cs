// Stand-in for the gu3 device kit: the device's language locale from the running culture.
namespace gu3.Device
{
    public static class DeviceKit
    {
        public static void Init() { }
    }

    public static class System
    {
        public static string GetLanguageLocale()
        {
            return global::System.Globalization.CultureInfo.CurrentCulture.Name;
        }
    }
}
