/// <summary>
/// The gem shop. An unpaid gem pack leaves it open.
/// </summary>
public class PopupGems : Popup
{
    public void Cancel()
    {
        Close(((PopupQueue.PopupGemsParameters)Parameters).CallbackCancel);
    }

    public void BuyGemPack()
    {
        GlobalGameObjects.InAppPurchaseManager.RequestPurchase(InAppPurchaseData.Identifier.kGemPack);
    }

    /// <summary>
    /// Called by InAppPurchaseManager once a paid gem pack's gems are added.
    /// </summary>
    public void OnGemPackPurchased()
    {
        Close(((PopupQueue.PopupGemsParameters)Parameters).CallbackSuccess);
    }
}
