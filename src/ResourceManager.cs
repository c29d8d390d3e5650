/*
 * Holds the coin and gem balances and prices any shortfall in gems. HasResource, UseResource and
 * AddResource read or change the ResourceAmounts dictionary directly. The static helpers go
 * through GlobalGameObjects.ResourceManager. GetMissingResources turns a price list into
 * shortfalls per currency, and GetMissingResourcesAsGemCosts sums them at one gem per unit.
 * CreatePayWithGemsPopup queues the confirmation popup that links those costs to the gem shop.
 */
using System;
using System.Collections.Generic;
using hgutil;
using UnityEngine;

public class ResourceManager : MonoBehaviour
{
    public const int GEMS_TO_SKIP_COOLDOWN_PER_MINUTE = 1;

    /// <summary>
    /// Both keys are preset so the indexers below always find them. A Resource with no entry here
    /// would throw KeyNotFoundException.
    /// </summary>
    public Dictionary<Resource, int> ResourceAmounts = new Dictionary<Resource, int>
    {
        { Resource.Coin, 0 },
        { Resource.Gem, 0 }
    };

    public bool HasResource(Resource resource, int amount)
    {
        return ResourceAmounts[resource] >= amount;
    }

    /// <summary>
    /// Spends the amount; the caller reports the spending to analytics itself.
    /// </summary>
    public void UseResource(Resource resource, int amount, bool track)
    {
        // Nothing here checks the balance, so spending more than is held leaves it negative.
        ResourceAmounts[resource] -= amount;
    }

    public void AddResource(Resource resource, int amount)
    {
        ResourceAmounts[resource] += amount;
    }

    /// <summary>
    /// The shortfall of each price entry; entries the player can cover are left out.
    /// </summary>
    public static ShopItem.CurrencyPrices[] GetMissingResources(List<ShopItem.CurrencyPrices> prices)
    {
        ResourceManager rm = GlobalGameObjects.ResourceManager;
        List<ShopItem.CurrencyPrices> missing = new List<ShopItem.CurrencyPrices>();
        for (int i = 0; i < prices.Count; i++)
        {
            // Example: a price of 30 coins with 25 held gives a shortfall of 5. With 40 held the
            // difference is -10, and that entry is dropped.
            int shortfall = prices[i].amount - rm.ResourceAmounts[prices[i].resource];
            if (shortfall > 0)
            {
                missing.Add(new ShopItem.CurrencyPrices(prices[i].resource, shortfall));
            }
        }
        return missing.ToArray();
    }

    /// <summary>
    /// One gem per missing unit, as ShopItem.PayForItem bills it.
    /// </summary>
    public static int GetMissingResourcesAsGemCosts(List<ShopItem.CurrencyPrices> prices)
    {
        ShopItem.CurrencyPrices[] missing = GetMissingResources(prices);
        int gemCosts = 0;
        for (int i = 0; i < missing.Length; i++)
        {
            // Example: 5 missing coins and 2 missing gems cost 7 gems. Missing gems are billed one
            // for one, like any other unit.
            gemCosts += missing[i].amount;
        }
        return gemCosts;
    }

    public static int GetGemCostForMissingResources(List<ShopItem.CurrencyPrices> prices)
    {
        return GetMissingResourcesAsGemCosts(prices);
    }

    /// <summary>
    /// Offers the missing resources for gems. Confirming with enough gems runs confirm, otherwise
    /// the gem shop opens and a bought gem pack reopens this popup.
    /// </summary>
    public static void CreatePayWithGemsPopup(Action confirm, Action cancel, int gemCosts, ShopItem.CurrencyPrices[] missing)
    {
        PopupQueue.PopupYesNoPriceTextParameters param = new PopupQueue.PopupYesNoPriceTextParameters();
        param.Title = Language.GetStringWithParams("T_POPUP_MISSING_RESOURCES_TITLE", "number", gemCosts.ToString());
        param.Text = Language.Get("T_POPUP_MISSING_RESOURCES_TEXT");
        param.Prices = missing;
        // The gem balance is checked when the player confirms, not when the popup is created. The
        // popup itself spends nothing.
        param.CallbackConfirm = delegate
        {
            if (GlobalGameObjects.ResourceManager.HasResource(Resource.Gem, gemCosts))
            {
                if (confirm != null)
                {
                    confirm();
                }
            }
            else
            {
                PopupQueue.PopupGemsParameters gemsParam = new PopupQueue.PopupGemsParameters();
                gemsParam.CallbackSuccess = delegate
                {
                    // After a gem pack is bought, the same popup is queued again. It uses the
                    // gemCosts and shortfalls computed before the purchase; they are not
                    // recalculated.
                    CreatePayWithGemsPopup(confirm, cancel, gemCosts, missing);
                };
                // Cancelling the gem shop runs the original cancel, which ends the flow.
                gemsParam.CallbackCancel = cancel;
                gemsParam.ResourceDisplayVisibility = PopupQueue.Visibility.kOpen;
                gemsParam.AddBackgroundPlane = true;
                PopupQueue.CreatePopup<PopupGems>(gemsParam);
            }
        };
        param.CallbackCancel = cancel;
        param.ResourceDisplayVisibility = PopupQueue.Visibility.kOpen;
        param.AddBackgroundPlane = true;
        PopupQueue.CreatePopup<PopupMissingResources>(param);
    }
}
