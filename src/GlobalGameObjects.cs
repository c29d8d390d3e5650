/*
 * Gives static access to the scene's managers and the UI camera through cached lookups. Each
 * property passes its own static field by reference to Find. Find searches with FindObjectOfType
 * only while that field compares as null and stores the result, so later calls skip the search
 * until the object is destroyed. If no such object exists, the property returns null and searches
 * again on the next call. If several objects of one type exist, which one is returned is
 * unspecified.
 */
using UnityEngine;

/// <summary>
/// The scene's one instance of each manager, found on first access and found again once
/// destroyed.
/// </summary>
public static class GlobalGameObjects
{
    private static Config mConfig;
    private static Camera mUICamera;
    private static StateHandler mStateHandler;
    private static InAppPurchaseManager mInAppPurchaseManager;
    private static ShopHud mShopHud;
    private static SaveGameManager mSaveGameManager;
    private static LeaderboardManager mLeaderboardManager;
    private static ChallengeController mChallengeController;
    private static PopupProvider mPopupProvider;
    private static ResourceManager mResourceManager;
    private static DiscountManager mDiscountManager;
    private static EnvironmentsManager mEnvironmentsManager;

    public static Config Config { get { return Find(ref mConfig); } }
    /// <summary>
    /// The lookup is by type only and the object's name is not checked, so any Camera in the scene
    /// can be returned.
    /// </summary>
    public static Camera UICamera { get { return Find(ref mUICamera); } }
    public static StateHandler StateHandler { get { return Find(ref mStateHandler); } }
    public static InAppPurchaseManager InAppPurchaseManager { get { return Find(ref mInAppPurchaseManager); } }
    public static ShopHud ShopHud { get { return Find(ref mShopHud); } }
    public static SaveGameManager SaveGameManager { get { return Find(ref mSaveGameManager); } }
    public static LeaderboardManager LeaderboardManager { get { return Find(ref mLeaderboardManager); } }
    public static ChallengeController ChallengeController { get { return Find(ref mChallengeController); } }
    public static PopupProvider PopupProvider { get { return Find(ref mPopupProvider); } }
    public static ResourceManager ResourceManager { get { return Find(ref mResourceManager); } }
    public static DiscountManager DiscountManager { get { return Find(ref mDiscountManager); } }
    public static EnvironmentsManager EnvironmentsManager { get { return Find(ref mEnvironmentsManager); } }

    private static T Find<T>(ref T instance) where T : Object
    {
        // Unity's null check: a destroyed instance counts as null and triggers a new search.
        if (instance == null)
        {
            // FindObjectOfType skips inactive objects, so a manager whose object is inactive is
            // not found.
            instance = Object.FindObjectOfType<T>();
        }

        return instance;
    }
}
