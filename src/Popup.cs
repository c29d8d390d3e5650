using System;
using UnityEngine;

public class Popup : MonoBehaviour
{
    public PopupQueue.PopupParameters Parameters { get; set; }

    public void Close()
    {
        Destroy(gameObject);
        PopupQueue.OnPopupClosed();
    }

    /// <summary>
    /// Closes, then calls the button's callback if it is set.
    /// </summary>
    protected void Close(Action callback)
    {
        Close();
        if (callback != null)
        {
            callback();
        }
    }

    /// <summary>
    /// Scales the text to the largest scale up to startScale at which its mesh fits width x height.
    /// </summary>
    public static void FitTextBoxInSpace(CCText text, float width, float height, float startScale)
    {
        Vector3 size = text.mesh.bounds.size;
        float scale = Mathf.Min(startScale, Mathf.Min(width / size.x, height / size.y));
        text.transform.localScale = Vector3.one * scale;
    }
}
