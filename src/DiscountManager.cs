using System.Collections.Generic;
using UnityEngine;

public class DiscountManager : MonoBehaviour
{
    public ShopItem currentDiscountItem;

    void Start()
    {
        // One of the scene's items that allow a discount is picked at random; none leaves it null.
        List<ShopItem> candidates = new List<ShopItem>();
        ShopItem[] items = FindObjectsOfType<ShopItem>();
        for (int i = 0; i < items.Length; i++)
        {
            if (items[i].allowDiscount)
            {
                candidates.Add(items[i]);
            }
        }
        if (candidates.Count > 0)
        {
            currentDiscountItem = candidates[Random.Range(0, candidates.Count)];
        }
    }
}
