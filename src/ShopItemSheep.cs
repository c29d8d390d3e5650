/// <summary>
/// Its highlight mask is 1 &lt;&lt; 8 = 256, which selects only the sheep layer.
/// </summary>
public abstract class ShopItemSheep : ShopItem
{
    public override int GetHighlightBitMask()
    {
        return 1 << SheepInputHandler.LAYER;
    }
}
