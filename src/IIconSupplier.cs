/*
 * Lets a type hand out a GameObject to serve as its icon.
 */
using UnityEngine;

public interface IIconSupplier
{
    GameObject SupplyIcon();
}
