/// <summary>
/// Sends events and views to analytics while the player allows it.
/// </summary>
public static class GoogleAnalyticsHandler
{
    public static void LogEvent(string category, string action, int value)
    {
        if (Config.AllowGoogleAnalytics)
        {
            hgutil.Analytics.LogEvent(category, action, value);
        }
    }

    public static void LogView(string view)
    {
        if (Config.AllowGoogleAnalytics)
        {
            hgutil.Analytics.LogView(view);
        }
    }
}
