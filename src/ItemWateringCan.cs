/*
 * Placeable item that, once bought, takes a pooled watering can object and plays its animation
 * over the target's position, scaled to the target's footprint. Both overloads end in the
 * three-argument one, which acts only when the item type is placeable and forwards the outcome to
 * optional success and fail callbacks.
 */
using System;
using UnityEngine;

public class ItemWateringCan : ItemPlaceable
{
    public int amount = 2;

    public override void ActivateItem(InputHandler target, bool isForFree = false)
    {
        // isForFree is dropped here; the purchase below always passes false.
        ActivateItem(target, null, null);
    }

    public override void ActivateItem(InputHandler target, Action successCallback, Action failCallback)
    {
        if (itemType == ShopItemType.kTypePlaceableItem)
        {
            Vector3 position = target.transform.position;

            ShopItemSuccess OnSuccess = delegate
            {
                PlaceableObjectData pod = target.GetComponent<PlaceableObjectData>();

                // Targets without placeable data count as size 1; a 2 by 3 footprint gives 3.
                float size = (pod == null)
                    ? 1f
                    : Mathf.Max(pod.size.x, pod.size.y);

                GameObject wateringCan = ObjectPool.GetInstance().GetObject(ObjectPool.ObjectType.kConsumableWateringCan, position);
                wateringCan.GetComponent<WateringCan>().PlayAnimation(amount, position, size);

                return amount;
            };

            BuyItem(() =>
            {
                int result = OnSuccess.Invoke();

                if (successCallback != null)
                {
                    successCallback.Invoke();
                }

                return result;
            }, delegate
            {
                if (failCallback != null)
                {
                    failCallback.Invoke();
                }
            }, false, target.gameObject);
        }
    }
}
