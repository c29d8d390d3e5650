/*
 * A popup type that only declares an empty serializable configuration class.
 */
using System;

public class PopupCloudStorageExtended : Popup
{
    [Serializable]
    public class PopupCloudStorageExtendedConfig
    {
    }
}
