using UnityEngine;

/// <summary>
/// A tap target: the object that items are used on.
/// </summary>
public class InputHandler : MonoBehaviour
{
}
