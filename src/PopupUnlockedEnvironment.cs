/*
 * A popup type that only declares an empty serializable parameter class.
 */
using System;

public class PopupUnlockedEnvironment : Popup
{
    [Serializable]
    public class PopupUnlockedEnvironmentParams
    {
    }
}
