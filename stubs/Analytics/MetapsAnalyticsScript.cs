// Stand-in for the Metaps analytics plug-in: events and actions are dropped, nothing is recorded or sent.
public static class MetapsAnalyticsScript
{
    public static void TrackEvent(string category, string name) { }
    public static void TrackAction(string action) { }
}
