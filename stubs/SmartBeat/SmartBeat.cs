// Stand-in for the SmartBeat crash reporter: no crash, screenshot or log is captured or sent.
namespace SmartBeat
{
    public static class SmartBeat
    {
        public static void init(string appKey, bool enabled) { }
        public static void enableScreenshot() { }
        public static void enableLog() { }
        public static void onPause(bool pause) { }
    }
}
