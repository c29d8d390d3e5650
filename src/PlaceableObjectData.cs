using UnityEngine;

public class PlaceableObjectData : MonoBehaviour
{
    /// <summary>
    /// The layer of placed objects, the targets of placeable items.
    /// </summary>
    public const int LAYER = 9;

    public Vector2 size;
}
