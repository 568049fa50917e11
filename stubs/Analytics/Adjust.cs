// Stand-in for the Adjust SDK: enabled once started; events are dropped, nothing is recorded or sent.
namespace com.adjust.sdk
{
    public enum AdjustEnvironment { Production }

    public enum AdjustLogLevel { Suppress }

    public class AdjustConfig
    {
        /// <summary>
        /// Ignores the app token and environment, which the real Adjust SDK uses to identify the
        /// app and choose where events go.
        /// </summary>
        public AdjustConfig(string appToken, AdjustEnvironment environment, bool allowSuppressLogLevel) { }
        public void setLogLevel(AdjustLogLevel logLevel) { }
        public void setSendInBackground(bool sendInBackground) { }
        public void setEventBufferingEnabled(bool eventBufferingEnabled) { }
        public void setLaunchDeferredDeeplink(bool launchDeferredDeeplink) { }
    }

    public class AdjustEvent
    {
        public AdjustEvent(string eventToken) { }
        public void addPartnerParameter(string key, string value) { }
        public void setRevenue(double amount, string currency) { }
    }

    public static class Adjust
    {
        static bool _started;

        public static void start(AdjustConfig config) { _started = true; }
        public static bool isEnabled() { return _started; }
        public static void trackEvent(AdjustEvent adjustEvent) { }
    }
}
