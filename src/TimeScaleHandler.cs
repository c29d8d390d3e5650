using UnityEngine;

/// <summary>
/// Game time stands still while any stop request is open.
/// </summary>
public static class TimeScaleHandler
{
    private static int mOpenStops = 0;

    public static void RequestStop()
    {
        mOpenStops++;
        Time.timeScale = 0.0f;
    }

    public static void RequestStart()
    {
        mOpenStops--;
        Time.timeScale = mOpenStops > 0 ? 0.0f : 1.0f;
    }
}
