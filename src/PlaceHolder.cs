/*
 * Shop item that does nothing on activation and highlights nothing.
 */
using UnityEngine;

public class PlaceHolder : ShopItem
{
    public override void ActivateItem(InputHandler target, bool isForFree = false)
    {
    }

    public override int GetHighlightBitMask()
    {
        return 0;
    }
}
