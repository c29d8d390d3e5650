using UnityEngine;

public static class ScreenHelper
{
    public static void Initialize()
    {
        Recalculate();
    }

    /// <summary>
    /// The UI camera draws on the part of the screen above the ad banner.
    /// </summary>
    public static void Recalculate()
    {
        float height = Config.GetAvailableScreenHeight();
        GlobalGameObjects.UICamera.rect = new Rect(0.0f, 1.0f - height, 1.0f, height);
    }
}
