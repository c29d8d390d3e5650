public static class InAppPurchaseData
{
    /// <summary>
    /// The store's product ids are these names.
    /// </summary>
    public enum Identifier
    {
        kRemoveAds,
        kGemPack,
    }

    public const int GEMS_IN_GEM_PACK = 100;
}
