/*
 * A component holding only the isBaby flag, which defaults to false on the scene's sheep.
 */
using UnityEngine;

public class BaseAnimationController : MonoBehaviour
{
    public bool isBaby;
}
