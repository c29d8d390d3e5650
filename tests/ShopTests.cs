/*
 * Checks ShopItem buying, pricing popups, cooldowns, charges, unlocks, environment locks, icons
 * and sorting in a scene with 100 coins and 10 gems at the start. Most purchases go through Buy,
 * which counts effect and failure callbacks. Popups are driven by taking the current one off
 * PopupQueue, confirming or cancelling it, and then checking resources, uses, analytics events and
 * the next popup. Timed behaviour comes from stepping frames with a fixed delta, such as five
 * frames of one second.
 */
using System.Collections.Generic;
using hgutil;
using UnityEngine;
using Xunit;

public class ShopTests : SceneTest
{
    private ResourceManager mResources;
    private SheepInputHandler mSheep;
    private ItemSleepingPill mPill;
    private ItemWater mWater;
    private ItemWateringCan mCan;
    /// <summary>
    /// Counts how often Buy's effect callback ran, which shows whether a purchase went through.
    /// </summary>
    private int mEffects;
    /// <summary>
    /// Counts failure callbacks, one for each purchase that was cancelled or could not complete.
    /// </summary>
    private int mFails;

    public ShopTests()
    {
        Frames(1);
        mResources = GlobalGameObjects.ResourceManager;
        mSheep = Object.FindObjectOfType<SheepInputHandler>();
        mPill = Object.FindObjectOfType<ItemSleepingPill>();
        mWater = Object.FindObjectOfType<ItemWater>();
        mCan = Object.FindObjectOfType<ItemWateringCan>();
    }

    private int Coins
    {
        get { return mResources.ResourceAmounts[Resource.Coin]; }
        set { mResources.ResourceAmounts[Resource.Coin] = value; }
    }

    private int Gems
    {
        get { return mResources.ResourceAmounts[Resource.Gem]; }
        set { mResources.ResourceAmounts[Resource.Gem] = value; }
    }

    /// <summary>
    /// The effect callback returns 1 to report the item as used. A return of 0 leaves the purchase
    /// unpaid and uncounted. The sheep is passed as the target.
    /// </summary>
    private void Buy(ShopItem item, bool isForFree = false)
    {
        item.BuyItem(() =>
        {
            mEffects++;
            return 1;
        }, () => mFails++, isForFree, mSheep.gameObject);
    }

    /// <summary>
    /// Fails the test unless the top popup is exactly of type T, and returns it typed.
    /// </summary>
    private static T Current<T>() where T : Popup
    {
        return Assert.IsType<T>(PopupQueue.GetCurrentPopup());
    }

    private static PopupQueue.PopupYesNoPriceTextParameters Params(Popup popup)
    {
        return (PopupQueue.PopupYesNoPriceTextParameters)popup.Parameters;
    }

    private static SpriteRenderer[] ChildRenderers(GameObject parent)
    {
        // Keeps only the direct children of the parent, leaving out grandchildren and the parent
        // itself.
        return System.Array.FindAll(Object.FindObjectsOfType<SpriteRenderer>(), r => r.transform.parent == parent.transform);
    }

    [Fact]
    public void BuyingPaysCountsAndTracks()
    {
        // Water is the discounted item, so its purchase also advances the discount challenge.
        Assert.Same(mWater, GlobalGameObjects.DiscountManager.currentDiscountItem);
        mWater.ActivateItem(mSheep);

        Assert.Equal(95, Coins);
        Assert.Equal(1, mWater.uses);
        Assert.True(mWater.IsInCooldown());
        Assert.Contains("ITEM_PURCHASED|WaterBucket|5", Analytics.Events);
        Assert.Contains("PURCHASED_CATEGORY_SHEEPITEM|WaterBucket|5", Analytics.Events);
        Assert.Equal(1, Object.FindObjectOfType<ChallengeDiscount>().progress);
        Assert.Equal(1, GameServices.EventCounts["PurchaseAItemEvent"]);
    }

    [Fact]
    public void PurchaseAdvancesChallengesQuestsAndNeeds()
    {
        // The can starts locked. Unlocking without the message lets it be bought for 20 coins,
        // leaving 80.
        mCan.Unlock(false);
        mCan.ActivateItem(mSheep);
        Assert.Equal(80, Coins);
        Assert.Equal(2, Object.FindObjectOfType<ChallengeSheepDrink>().progress);
        Assert.False(GameServices.EventCounts.ContainsKey("PurchaseADecoItemEvent"));

        // Only the farm category raises the deco purchase event, and the analytics category
        // follows the item's category.
        mPill.category = ShopItem.ShopItemCategory.kFarm;
        Buy(mPill);
        Assert.Equal(1, GameServices.EventCounts["PurchaseADecoItemEvent"]);
        Assert.Contains("PURCHASED_CATEGORY_FARM|SleepingPill|10", Analytics.Events);

        // Hat and colour categories each clear a pending need of the matching kind. A cooldown
        // reset lets each new purchase go straight through.
        SheepNeedHandler needs = mSheep.GetComponent<SheepNeedHandler>();
        needs.hasNeed = true;
        needs.need = SheepNeedSolution.Solution.kHat;
        mPill.ResetCooldown();
        mPill.category = ShopItem.ShopItemCategory.kSheepHat;
        Buy(mPill);
        Assert.False(needs.hasNeed);
        needs.hasNeed = true;
        needs.need = SheepNeedSolution.Solution.kColor;
        mPill.ResetCooldown();
        mPill.category = ShopItem.ShopItemCategory.kSheepColor;
        Buy(mPill);
        Assert.False(needs.hasNeed);

        // An effect that reports nothing used is neither paid nor counted.
        mPill.ResetCooldown();
        mPill.BuyItem(() => 0, null, false, mSheep.gameObject);
        // 80 minus three pill prices of 10 gives 50. The effect that returned 0 added no use and
        // started no cooldown.
        Assert.Equal(50, Coins);
        Assert.Equal(3, mPill.uses);
        Assert.False(mPill.IsInCooldown());
    }

    [Fact]
    public void ShortOfCoinsPaysTheRestInGems()
    {
        // 3 coins against a price of 10 leaves 7 missing, shown as a single coin entry.
        Coins = 3;
        Buy(mPill);
        PopupMissingResources popup = Current<PopupMissingResources>();
        Assert.Equal("Buy the rest for 7?", Params(popup).Title);
        ShopItem.CurrencyPrices missing = Assert.Single(Params(popup).Prices);
        Assert.Equal(Resource.Coin, missing.resource);
        Assert.Equal(7, missing.amount);

        // Confirming spends one gem for each missing coin: coins go to 0 and gems from 10 to 3.
        // The gem spend is logged alongside the purchase.
        popup.Confirm();
        Assert.Equal(0, Coins);
        Assert.Equal(3, Gems);
        Assert.Equal(1, mPill.uses);
        Assert.Contains("SPENT_RESOURCE_GEM|SleepingPill|7", Analytics.Events);
        Assert.Contains("ITEM_PURCHASED|SleepingPill|10", Analytics.Events);
        Assert.Null(PopupQueue.GetCurrentPopup());
    }

    [Fact]
    public void ShortfallGemShopCancelLockedAndFree()
    {
        // 6 gems cannot cover the 7 missing coins, so confirming opens the gem shop. Cancelling
        // either popup counts as one failure.
        Coins = 3;
        Gems = 6;
        Buy(mPill);
        Current<PopupMissingResources>().Confirm();
        Current<PopupGems>().Cancel();
        Assert.Equal(1, mFails);
        Buy(mPill);
        Current<PopupMissingResources>().Cancel();
        Assert.Equal(2, mFails);

        // With a gem entry added to the price, buying opens the gem shop at once.
        mPill.itemPrice.Add(new ShopItem.CurrencyPrices(Resource.Gem, 1));
        Buy(mPill);
        Current<PopupGems>().Cancel();
        Assert.Equal(3, mFails);
        Assert.Equal(0, mEffects);
        Assert.Equal(3, Coins);
        Assert.Equal(6, Gems);

        // A locked item does nothing: no popup and neither callback.
        Buy(mCan);
        Assert.Null(PopupQueue.GetCurrentPopup());
        Assert.Equal(0, mEffects);
        Assert.Equal(3, mFails);

        // A free purchase runs the effect and counts a use but starts no cooldown. The global free
        // flag does the same for the can: no coins, gems or purchase events.
        Buy(mPill, true);
        Assert.Equal(1, mEffects);
        Assert.Equal(1, mPill.uses);
        Assert.False(mPill.IsInCooldown());
        Config.ShopItemsForFree = true;
        mCan.Unlock(false);
        mCan.ActivateItem(mSheep);
        Assert.Equal(1, mCan.uses);
        Assert.Equal(2, Object.FindObjectOfType<ChallengeSheepDrink>().progress);
        Assert.False(mCan.IsInCooldown());
        Assert.Equal(3, Coins);
        Assert.Equal(6, Gems);
        Assert.DoesNotContain(Analytics.Events, e => e.StartsWith("ITEM_PURCHASED"));
    }

    [Fact]
    public void CooldownOffersSkipForGems()
    {
        // With a 100 s cooldown and 5 s gone, the popup shows the remaining 95 s as 1:35 and asks
        // 2 gems to skip.
        mPill.cooldownDuration = 100;
        Buy(mPill);
        Frames(5, 1f);
        Buy(mPill);
        PopupYesNoPriceText popup = Current<PopupYesNoPriceText>();
        Assert.Equal("Skip cooldown for 2?", Params(popup).Title);
        Assert.Equal("Ready in 1:35", Params(popup).Text);
        Assert.Equal(2, Assert.Single(Params(popup).Prices).amount);

        // Both pill purchases cost coins (100 - 20 = 80), and the skip cost gems (10 - 2 = 8). The
        // cooldown starts again, so it is still running 60 s later.
        popup.Confirm();
        Assert.Equal(80, Coins);
        Assert.Equal(8, Gems);
        Assert.Equal(2, mPill.uses);
        Assert.Contains("SPENT_RESOURCE_GEM|skip cooldown|2", Analytics.Events);
        Frames(60, 1f);
        Assert.True(mPill.IsInCooldown());
    }

    [Fact]
    public void CooldownChargesShortfallAndGemPack()
    {
        // During cooldown a stored charge turns the buy into a confirmation. Confirming spends the
        // charge instead of coins or gems.
        Buy(mWater);
        mWater.AddCharges(1);
        Buy(mWater);
        Current<PopupYesNoPriceText>().Confirm();
        Assert.Equal(0, mWater.charges);
        Assert.Equal(95, Coins);
        Assert.Equal(10, Gems);
        Assert.Equal(2, mWater.uses);

        // With 2 coins and 3 gems, the instant buy asks 4 gems. Confirming without enough gems
        // opens the gem shop.
        Coins = 2;
        Gems = 3;
        Buy(mWater);
        PopupYesNoPriceText popup = Current<PopupYesNoPriceText>();
        Assert.Equal("Buy instantly for 4?", Params(popup).Title);
        Assert.Equal("Ready in 0:10", Params(popup).Text);
        popup.Confirm();
        // A successful pack adds 100 gems (3 to 103), and the same offer comes back. Confirming
        // now takes both coins and 4 gems, leaving 99.
        Store.SetPays(true);
        Current<PopupGems>().BuyGemPack();
        Assert.Equal(103, Gems);
        popup = Current<PopupYesNoPriceText>();
        Assert.Equal("Buy instantly for 4?", Params(popup).Title);
        popup.Confirm();
        Assert.Equal(0, Coins);
        Assert.Equal(99, Gems);
        Assert.Equal(3, mWater.uses);
    }

    [Fact]
    public void CooldownEndsAndChargesReload()
    {
        Buy(mPill);
        // The pill is still cooling after 29 s and free after 31 s.
        Frames(1, 29f);
        Assert.True(mPill.IsInCooldown());
        Frames(2, 1f);
        Assert.False(mPill.IsInCooldown());

        // Water's charge count stays at 0 while the test's frames total 59.8 s. The first charge
        // arrives by 60 s, the second 120 s later.
        Frames(1, 28.8f);
        Assert.Equal(0, mWater.charges);
        Frames(1, 0.2f);
        Assert.Equal(1, mWater.charges);
        Frames(2, 60f);
        Assert.Equal(2, mWater.charges);
    }

    [Fact]
    public void UnlocksWhenRequirementsHold()
    {
        Assert.False(mPill.IsLocked());
        Assert.False(mPill.hasUnseenUnlock);
        // The can stays locked while one flock sheep exists. A second sheep lets CheckUnlock
        // unlock it and mark it unseen, and only that first call returns true.
        Assert.True(mCan.IsLocked());
        Assert.False(mCan.CheckUnlock());

        new GameObject("Sheep2").AddComponent<FlockSheep>();
        Assert.True(mCan.CheckUnlock());
        Assert.False(mCan.IsLocked());
        Assert.True(mCan.hasUnseenUnlock);
        Assert.False(mCan.CheckUnlock());
    }

    [Fact]
    public void UnlockMessagePlaceHolderAndRestore()
    {
        // The message's only child sprite is the item's icon. Unlocking an already unlocked item
        // returns false, and no second message is spawned.
        Assert.True(mCan.Unlock(true));
        ItemUnlockMessage message = Object.FindObjectOfType<ItemUnlockMessage>();
        Assert.Same(mCan.icon, Assert.Single(ChildRenderers(message.gameObject)).sprite);
        Assert.False(mCan.Unlock(true));

        PlaceHolder placeHolder = Object.FindObjectOfType<PlaceHolder>();
        // The placeholder never unlocks, through either call.
        Assert.False(placeHolder.CheckUnlock());
        Assert.False(placeHolder.Unlock(true));
        Assert.True(placeHolder.IsLocked());
        Assert.Single(Object.FindObjectsOfType<ItemUnlockMessage>());

        // Restoring with true leaves the pill locked and not cooling. The water restore leaves 4.8
        // to 5 s of cooldown and one charge after 6 s, with another 24.5 s later.
        mPill.RestoreFromSavegame(true, 0f, 1f, 0);
        Assert.True(mPill.IsLocked());
        Assert.False(mPill.IsInCooldown());
        mWater.RestoreFromSavegame(false, 30f, 0.5f, 1);
        Assert.False(mWater.IsLocked());
        Assert.InRange(mWater.GetRemainingCooldownTime(), 4.8f, 5f);
        Frames(1, 4f);
        Assert.True(mWater.IsInCooldown());
        Frames(2, 1f);
        Assert.False(mWater.IsInCooldown());
        Assert.Equal(1, mWater.charges);
        Frames(1, 24.5f);
        Assert.Equal(2, mWater.charges);
    }

    [Fact]
    public void DisplayFollowsLocksAndEnvironment()
    {
        Assert.Equal("Sleeping Pill", mPill.GetLocalizedDisplayName());
        Assert.Equal("Puts a sheep to sleep.", mPill.GetLocalizedDescription());
        Assert.True(mPill.CanBeBought());
        Assert.False(mPill.ShowGreyscaledInShop());
        Assert.True(mCan.ShowGreyscaledInShop());
        Assert.False(mCan.CanBeBought());

        // A pirate-category item is locked outside the pirate environment. It shows greyed, cannot
        // be bought, and has its description replaced.
        mPill.category = ShopItem.ShopItemCategory.kPirate;
        Assert.True(mPill.IsLockedByEnvironment());
        Assert.True(mPill.ShowGreyscaledInShop());
        Assert.False(mPill.CanBeBought());
        Assert.Equal("Not available in this environment", mPill.GetLocalizedDescription());
        GlobalGameObjects.EnvironmentsManager.CurrentEnvironment = Environments.kPirate;
        Assert.False(mPill.IsLockedByEnvironment());

        // lockedInEnvironments locks an item inside the listed environments, whatever its
        // category.
        mPill.category = ShopItem.ShopItemCategory.kSheepItem;
        mPill.lockedInEnvironments = new[] { Environments.kPirate };
        Assert.True(mPill.IsLockedByEnvironment());
    }

    [Fact]
    public void IconsAndSorting()
    {
        // Without an overlay, the icon has no child renderers.
        GameObject icon = mPill.SupplyIcon();
        Assert.Equal(LayerMask.NameToLayer("UI"), icon.layer);
        Assert.Same(mPill.icon, icon.GetComponent<SpriteRenderer>().sprite);
        Assert.Empty(ChildRenderers(icon));

        // The overlay becomes one child on the icon's layer, tinted with overlayColor and placed
        // nearer the camera.
        mPill.hasOverlay = true;
        mPill.overlayImage = SceneBuilder.PlaceholderSprite();
        mPill.overlayColor = new Color(0f, 1f, 0f);
        icon = mPill.SupplyIcon();
        SpriteRenderer overlay = Assert.Single(ChildRenderers(icon));
        Assert.Same(mPill.overlayImage, overlay.sprite);
        Assert.Equal(mPill.overlayColor, overlay.color);
        Assert.Equal(icon.layer, overlay.gameObject.layer);
        Assert.True(overlay.transform.localPosition.z < 0f);

        mPill.sortingOrder = 2;
        mCan.sortingOrder = 1;
        List<ShopItem> items = new List<ShopItem> { mPill, mWater, mCan };
        // Sorting is by ascending sortingOrder: water sorts ahead of the can's 1 and the pill's 2.
        items.Sort();
        Assert.Equal(new ShopItem[] { mWater, mCan, mPill }, items);
    }

    [Fact]
    public void PlaceHolderDoesNothing()
    {
        PlaceHolder placeHolder = Object.FindObjectOfType<PlaceHolder>();
        // The placeholder charges nothing, counts no use, opens no popup and logs no event.
        placeHolder.ActivateItem(mSheep);
        Assert.Equal(0, placeHolder.GetHighlightBitMask());
        Assert.Equal(0, placeHolder.uses);
        Assert.Equal(100, Coins);
        Assert.Null(PopupQueue.GetCurrentPopup());
        Assert.Empty(Analytics.Events);
    }
}
