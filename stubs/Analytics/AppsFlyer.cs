// Stand-in for the AppsFlyer SDK: events are dropped, nothing is recorded or sent.
using System.Collections.Generic;

public static class AppsFlyer
{
    public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues) { }
}
