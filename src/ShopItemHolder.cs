/*
 * Gives shared access to one ShopItemHolder, which it finds in the scene and caches, and maps
 * themed shop categories to environments.
 */
using UnityEngine;

/// <summary>
/// Holds the shop items as children of its object.
/// </summary>
public class ShopItemHolder : MonoBehaviour
{
    private static ShopItemHolder mInstance;

    public static ShopItemHolder GetInstance()
    {
        if (mInstance == null)
        {
            // While no holder is found, this stays null and the scene is searched again on the
            // next call.
            mInstance = FindObjectOfType<ShopItemHolder>();
        }
        return mInstance;
    }

    /// <summary>
    /// Covers the same four themed categories as ShopItemCategoryRelations; any other category
    /// gives kUndefined.
    /// </summary>
    public Environments GetCategoryEnvironment(ShopItem.ShopItemCategory category)
    {
        switch (category)
        {
            case ShopItem.ShopItemCategory.kFarm:
                return Environments.kFarm;
            case ShopItem.ShopItemCategory.kPirate:
                return Environments.kPirate;
            case ShopItem.ShopItemCategory.kWildWest:
                return Environments.kWildWest;
            case ShopItem.ShopItemCategory.kWinter:
                return Environments.kWinter;
            default:
                return Environments.kUndefined;
        }
    }
}
