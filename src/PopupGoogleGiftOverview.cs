/*
 * A popup type that only declares an empty serializable configuration class.
 */
using System;

public class PopupGoogleGiftOverview : Popup
{
    [Serializable]
    public class GifOverviewConfig
    {
    }
}
