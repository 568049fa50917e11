// Stand-in for the Google Analytics v3 plug-in: hits are built and dropped, nothing is recorded or sent.
public class GoogleAnalyticsV3
{
    static readonly GoogleAnalyticsV3 _instance = new GoogleAnalyticsV3();

    public static GoogleAnalyticsV3 getInstance() { return _instance; }

    public void LogEvent(EventHitBuilder builder) { }
}

public class EventHitBuilder
{
    public EventHitBuilder SetEventCategory(string category) { return this; }
    public EventHitBuilder SetEventAction(string action) { return this; }
}
