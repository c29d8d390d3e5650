/*
 * Checks popup configuration and the popup queue against the scene that SceneTest builds before
 * each test. The first tests read the configuration's static accessors and the headline scale
 * worked out on the first frame. Their numbers follow from the scene's 0.5 advance per character
 * and 0.25 icon width. The last tests open popups through PopupQueue and check that only one is
 * shown at a time. They also check that confirm and cancel close the current popup and call the
 * matching callback once, and that gems are added, and the shop closed, only once the store stub
 * reports payment.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Derives from SceneTest, so each test starts with statics reset and the scene rebuilt, and Frames
/// steps SceneRunner with 0.1 seconds per frame by default.
/// </summary>
public class PopupTests : SceneTest
{
    // Scene: 0.5 advance a character, line height 1, 1x1 icons -> icon width (0.15 + 0.1) = 0.25.
    private const float kIconWidth = 0.25f;

    [Fact]
    public void AccessorsReadTheSceneAndFindANewOneAfterTheOldIsDestroyed()
    {
        PopupConfiguration old = Object.FindObjectOfType<PopupConfiguration>();
        // The accessor returns the very object held in the private notificationsIcon field of the
        // configuration found in the scene.
        Assert.Same(typeof(PopupConfiguration).GetField("notificationsIcon", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(old), PopupConfiguration.NotificationsIcon());
        Assert.Equal("numberFontBig", PopupConfiguration.NumberFontBig().name);
        Assert.Equal("statisticsNumberFontLight", PopupConfiguration.StatisticsNumbersFontLight().name);
        Assert.Equal("statisticsNumberFontDark", PopupConfiguration.StatisticsNumbersFontDark().name);

        // Destroy acts at once in the stub, so the old component is null from here on and the next
        // accessor call can only get its font from the new configuration.
        Object.Destroy(old.gameObject);
        GameObject next = new GameObject("PopupConfiguration");
        // The GameObject stays inactive while the field is set; FindObjectsOfType searches only
        // objects active in the hierarchy, so the new configuration becomes findable only once it
        // is reactivated.
        next.SetActive(false);
        SceneBuilder.SetField(next.AddComponent<PopupConfiguration>(), "statisticsNumberFontLight", new CCFont { name = "next" });
        next.SetActive(true);
        Assert.Equal("next", PopupConfiguration.StatisticsNumbersFontLight().name);
    }

    [Fact]
    public void StartFitsTheHeadlinesAndRemovesTheTitle()
    {
        // One frame sends Start, where the headline scale is fitted and the title text is removed.
        Frames(1);

        // Only "Notifications" (13 chars) is too wide for its 1.5 header: 6.5 * 0.22 + 0.25 + 0.05 > 1.5.
        // Its box is (1.5 - 1.25 * icon) by (0.15 + 0.25 * 0.1); the height binds.
        float expected = Mathf.Min(0.22f, Mathf.Min((1.5f - 1.25f * kIconWidth) / (13 * 0.5f), 0.15f + 0.025f));
        Assert.Equal(0.175f, expected, 4);
        Assert.Equal(expected, PopupConfiguration.HeadlineScale(), 4);
        // After Start no CCText is left on any active object.
        Assert.Empty(Object.FindObjectsOfType<CCText>());
    }

    [Fact]
    public void TightestTitleWinsOverLaterOnes()
    {
        // "Settings" (8 chars) in a 0.8 header is width-bound and comes before "Notifications".
        SceneBuilder.SetField(Object.FindObjectOfType<PopupConfiguration>(), "settingsHeadlineSize", new Vector2(0.8f, 0.15f));
        // The header size is changed before the first frame, so Start already sees the narrower
        // header.
        Frames(1);

        // Worked: (0.8 - 0.3125) / 4 = 0.121875, which is below both 0.22 and the 0.175 from
        // Notifications, so the smallest bound over all the titles decides.
        Assert.Equal((0.8f - 1.25f * kIconWidth) / (8 * 0.5f), PopupConfiguration.HeadlineScale(), 4);
    }

    [Fact]
    public void SerializedScaleStaysWhenEveryTitleFits()
    {
        Material titleMaterial = GlobalGameObjects.PopupProvider.materialChallengeTitle;
        // The title font is the one whose material is the challenge-title material. A 0.1 advance
        // instead of 0.5 narrows every title, so the first frame should leave the serialized scale
        // unchanged.
        Object.FindObjectOfType<BitmapManager>().fonts.Find(font => font.material == titleMaterial).defaultAdvance = 0.1f;
        Frames(1);

        Assert.Equal(0.19f, PopupConfiguration.HeadlineScale(), 4);
    }

    [Fact]
    public void QueueShowsOnePopupAtATime()
    {
        // One frame lets the scene's scripts start before any popup is queued.
        Frames(1);
        int confirmed = 0;
        int cancelled = 0;
        // Both popups share these parameters, so the two counters show which callback each answer
        // triggered.
        PopupQueue.PopupYesNoParameters parameters = new PopupQueue.PopupYesNoParameters { CallbackConfirm = () => confirmed++, CallbackCancel = () => cancelled++ };
        Assert.Null(PopupQueue.GetCurrentPopup());

        PopupYesNo first = PopupQueue.CreatePopup<PopupYesNo>(parameters);
        // The second popup is created at once, but its GameObject stays inactive while the first
        // one is current.
        PopupYesNo second = PopupQueue.CreatePopup<PopupYesNo>(parameters);
        Assert.Same(first, PopupQueue.GetCurrentPopup());
        Assert.False(second.gameObject.activeSelf);

        first.Confirm();
        // The confirmed popup compares equal to null, so it was destroyed when it closed; the
        // queue then activates the next popup.
        Assert.True(first == null);
        Assert.Equal(1, confirmed);
        Assert.Same(second, PopupQueue.GetCurrentPopup());
        Assert.True(second.gameObject.activeSelf);

        // Cancel calls only the cancel callback; confirmed stays at 1 and the queue ends empty.
        second.Cancel();
        Assert.Equal(1, cancelled);
        Assert.Equal(1, confirmed);
        Assert.Null(PopupQueue.GetCurrentPopup());
    }

    [Fact]
    public void GemShopAddsGemsOnlyWhenPaid()
    {
        Frames(1);
        int gems = GlobalGameObjects.ResourceManager.ResourceAmounts[Resource.Gem];
        int succeeded = 0;
        int cancelled = 0;
        PopupQueue.PopupGemsParameters parameters = new PopupQueue.PopupGemsParameters { CallbackSuccess = () => succeeded++, CallbackCancel = () => cancelled++ };
        PopupGems shop = PopupQueue.CreatePopup<PopupGems>(parameters);

        // The Store stub answers unpaid by default, so the shop stays current and neither the gems
        // nor the success callback change.
        shop.BuyGemPack();
        Assert.Same(shop, PopupQueue.GetCurrentPopup());
        Assert.Equal(gems, GlobalGameObjects.ResourceManager.ResourceAmounts[Resource.Gem]);
        Assert.Equal(0, succeeded);

        // SetPays(true) makes the Store stub answer every later purchase as paid.
        hgutil.Store.SetPays(true);
        shop.BuyGemPack();
        // A paid purchase adds exactly one gem pack, calls CallbackSuccess once and closes the
        // shop.
        Assert.Equal(gems + InAppPurchaseData.GEMS_IN_GEM_PACK, GlobalGameObjects.ResourceManager.ResourceAmounts[Resource.Gem]);
        Assert.Equal(1, succeeded);
        Assert.Null(PopupQueue.GetCurrentPopup());

        // Cancelling a fresh shop popup calls only the cancel callback and leaves the queue empty.
        PopupQueue.CreatePopup<PopupGems>(parameters).Cancel();
        Assert.Equal(1, cancelled);
        Assert.Equal(1, succeeded);
        Assert.Null(PopupQueue.GetCurrentPopup());
    }
}
