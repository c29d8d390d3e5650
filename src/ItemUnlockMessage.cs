using UnityEngine;

/// <summary>
/// The message that announces an unlocked item; its icons are children of its object.
/// </summary>
public class ItemUnlockMessage : MonoBehaviour
{
}
