using System;

/// <summary>
/// The pay-with-gems popup for missing resources.
/// </summary>
public class PopupMissingResources : PopupYesNoPriceText
{
    [Serializable]
    public class PopupMissingResourcesConfig
    {
    }
}
