using System.Collections.Generic;
using UnityEngine;

public static class MessageSystem
{
    /// <summary>
    /// Shows a message of type T on a new object that holds the icons as its children.
    /// </summary>
    public static void ShowMessage<T>(List<GameObject> icons) where T : MonoBehaviour
    {
        GameObject message = new GameObject(typeof(T).Name);
        for (int i = 0; i < icons.Count; i++)
        {
            icons[i].transform.parent = message.transform;
        }
        message.AddComponent<T>();
    }
}
