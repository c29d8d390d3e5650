/*
 * Sets its local position either to zero or to a serialized off-screen offset.
 */
using UnityEngine;

public class ShopHud : MonoBehaviour
{
    [SerializeField]
    private Vector3 offScreenPosition = new Vector3(0.0f, -20.0f, 0.0f);

    public void MoveShopIntoScreen(bool intoScreen)
    {
        transform.localPosition = intoScreen ? Vector3.zero : offScreenPosition;
    }
}
