/*
 * A popup type that only declares an empty serializable configuration class.
 */
using System;

public class PopupSocialRequest : Popup
{
    [Serializable]
    public class PopupSocialRequestConfig
    {
    }
}
