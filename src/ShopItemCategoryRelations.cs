/// <summary>
/// Gives the farm, pirate, wild west and winter categories the parent kDecoObjects; any other
/// category, kDecoObjects included, gets kNone.
/// </summary>
public static class ShopItemCategoryRelations
{
    public static ShopItem.ShopItemCategory GetParentCategoryFor(ShopItem.ShopItemCategory category)
    {
        switch (category)
        {
            case ShopItem.ShopItemCategory.kFarm:
            case ShopItem.ShopItemCategory.kPirate:
            case ShopItem.ShopItemCategory.kWildWest:
            case ShopItem.ShopItemCategory.kWinter:
                return ShopItem.ShopItemCategory.kDecoObjects;
            default:
                return ShopItem.ShopItemCategory.kNone;
        }
    }
}
