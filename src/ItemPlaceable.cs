/*
 * The base class for items placed on a target. Its highlight mask is the layer bit 1 << 9 = 512.
 */
using System;

public abstract class ItemPlaceable : ShopItem
{
    public abstract void ActivateItem(InputHandler target, Action successCallback, Action failCallback);

    public override int GetHighlightBitMask()
    {
        return 1 << PlaceableObjectData.LAYER;
    }
}
