/*
 * Starts store purchases and handles their results. RequestPurchase passes the enum member's name,
 * such as kGemPack, to hgutil.Store.Purchase, whose callback routes the paid flag to
 * OnPurchaseFinished.
 */
using UnityEngine;

public class InAppPurchaseManager : MonoBehaviour
{
    public void RequestPurchase(InAppPurchaseData.Identifier id)
    {
        hgutil.Store.Purchase(id.ToString(), paid => OnPurchaseFinished(id, paid));
    }

    private void OnPurchaseFinished(InAppPurchaseData.Identifier id, bool paid)
    {
        if (id == InAppPurchaseData.Identifier.kRemoveAds)
        {
            if (paid)
            {
                Config.OnRemoveAdsSucceeded();
            }
            else
            {
                Config.OnRemoveAdsFailed();
            }
        }
        else if (paid)
        {
            // Every product except kRemoveAds is treated as the gem pack. The 100 gems are added
            // before an open gem shop is closed, so its success callback already sees the new
            // balance.
            GlobalGameObjects.ResourceManager.AddResource(Resource.Gem, InAppPurchaseData.GEMS_IN_GEM_PACK);

            PopupGems gemShop = PopupQueue.GetCurrentPopup() as PopupGems;
            if (gemShop != null)
            {
                gemShop.OnGemPackPurchased();
            }
        }
    }
}
