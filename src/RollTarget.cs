/*
 * Holds one public default animation name and has no behaviour of its own.
 */
using UnityEngine;

public class RollTarget : MonoBehaviour
{
    public string defaultAnimation;
}
